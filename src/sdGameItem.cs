public class sdGameItem
{
	public int templateID;
	public ulong instanceID;
	public int equipPos;
	public int bagIndex;
	public int count;
	public int itemClass;
	public int subClass;
	public int quility;
	public int level;
	public int upExp;
	public int upLevel;
	public int maxUpLevel;
	public int gemNum;
	public int[] gemList = new int[0];
	public int suitId;
	public bool isLock;
	public int score;
	public bool isFormulaItem;
	public bool hasMaterial;
	public bool isGem;
	public bool canUse;
	public bool isEquip;
	public bool canSell;
	public int makeItemLv;
	public int iRDNum;
	public int[] iRDList = new int[0];
	public int iRDNum2;
	public int[] iRDList2 = new int[0];
	public int iSpellGrow;
	public int iRealSpell;
	public bool isNew;
	public string mdlPath = string.Empty;
	public string femalemdlPath = string.Empty;
	public string mdlPartName = string.Empty;
	public string anchorNodeName = string.Empty;

	public sdGameItem Clone()
	{
		return (sdGameItem)MemberwiseClone();
	}
}
