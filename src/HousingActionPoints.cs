/// <summary>
/// Plain record of an index, a count and one cost ID/amount pair.
/// </summary>
public class HousingActionPoints
{
    public int index = 0;
    public int count = 0;
    public int cost1id = 0;
    public int cost1count = 0;

}
