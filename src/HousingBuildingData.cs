/// <summary>
/// Describes one building type through integer settings such as height, width and limits, plus five
/// strings that start empty rather than null; it holds no logic.
/// </summary>
public class HousingBuildingData
{
    public int bid = 0;
    public int type = 0;
    public int maxbuild = 0;
    public int storage = 0;
    public int moveable = 0;
    public int height = 0;
    public int width = 0;
    public int categoryid = 0;
    public string name = string.Empty;
    public string description = string.Empty;
    public string iconPath = string.Empty;
    public string min_image = string.Empty;
    public string max_image = string.Empty;
}
