/*
 * Holds one campaign's level-select UI pieces: atlas, background, route line, level buttons, title
 * and battle ID.
 */
using UnityEngine;

class CampaignRes
{
    public GameObject m_obj;
    public UIAtlas m_Atlas;
    public UISprite m_CampaignBG;     // 选关的背景图片
    public UISprite m_RedLine;        // 地图的路线
    public GameObject[] m_LevelBtn;   // 当前选关包含的关卡
    public string m_Title;            // 标题
    public int m_BattleID;            // 战场ID

    public CampaignRes()
    {
        // Always six level-button slots, each null until assigned.
        m_LevelBtn = new GameObject[6];
    }

}
