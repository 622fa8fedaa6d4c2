

/// <summary>
/// Holds one attribute entry; its ID starts at -1 rather than zero.
/// </summary>
public class PropertyItem
{
    public int propIndex = -1;		//属性参数的ID
    public int iValue;				//属性参数的数值
    public int iIntOrPercent;		//浮动天赋属性值相对基础属性的加成方式。0为整数加成，1为百分比加成。
}
