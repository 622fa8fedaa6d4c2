/// <summary>
/// Pairs an integer category ID with a name that starts null.
/// </summary>
public class HousingBuildingCategory
{
    public int categoryid = 0;
    public string categoryname;
}
