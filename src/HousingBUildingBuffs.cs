/// <summary>
/// Record keyed by a building ID and level that holds six integer buff IDs and six strings that
/// start empty; the model string alone starts null.
/// </summary>
public class HousingBUildingBuffs
{
    public int bid = 0;
    public int level = 0;
    public int buffid1 = 0;
    public int buffid2 = 0;
    public int buffid3 = 0;
    public int buffid4 = 0;
    public int buffid5 = 0;
    public int buffid6 = 0;
    public string buff01 = string.Empty;
    public string buff02 = string.Empty;
    public string buff03 = string.Empty;
    public string buff04 = string.Empty;
    public string buff05 = string.Empty;
    public string buff06 = string.Empty;
    public string model;
   

}
