/// <summary>
/// Holds an ID and two 100-element int arrays; the constructor sets every element to zero.
/// </summary>
public class SapDropItem  
{
    public int iSapID = 0;
    public int[] iBoxSID=new int[100];
    public int[] iBoxPer = new int[100];
    public SapDropItem()
    {
        iSapID = 0;
        for (int i = 0; i < 100; i++)
        {
            iBoxSID[i] = 0;
            iBoxPer[i] = 0;
        }
    }
}
