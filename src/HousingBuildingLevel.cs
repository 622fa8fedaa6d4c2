/// <summary>
/// Describes one level of a building as a flat row: up to five material pairs with ulong IDs and
/// int counts, one cost pair, an action point value, three required building and level pairs, a
/// build time and a completion reward pair. The material and needBuilding arrays are created with
/// five and three slots to match those flat pairs. Nothing in this class copies between the flat
/// fields and the arrays, so each has to be filled separately.
/// </summary>
public class HousingBuildingLevel
{
    public int index = 0;
    public int bid = 0;
    public int level = 0;
    public int active = 0;
    public ulong material_1id = 0;
    public int material_1count = 0;
    public ulong material_2id = 0;
    public int material_2count = 0;
    public ulong material_3id = 0;
    public int material_3count = 0;
    public ulong material_4id = 0;
    public int material_4count = 0;
    public ulong material_5id = 0;
    public int material_5count = 0;
    public int const_id=0;
    public int cost_count=0;
    public int actionpoint = 0;
    public int need_building_1bid = 0;
    public int need_building_1level = 0;
    public int need_building_2bid = 0;
    public int need_building_2level = 0;
    public int need_building_3bid = 0;
    public int need_building_3level = 0;

    public int build_time = 0;
    public int complete_id = 0;
    public int complete_count = 0;

    public string model_filename=string.Empty;

    public BuildingLevelMaterial[] material = new BuildingLevelMaterial[5];
    public BuildingLevelNeedBuilding[] needBuilding = new BuildingLevelNeedBuilding[3];
}
