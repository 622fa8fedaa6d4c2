/*
 * Shows the character detail window's six tabs and fills its property texts. Start refreshes the
 * main character's properties, shows the Base tab, marks the window initialized and then calls
 * OnEnable by hand, because Unity runs the first OnEnable before Start and that call returns
 * early. Each later enable recomputes defence percentages, military rank rewards and guild tech
 * bonuses. It pushes them to sdUICharacter through SetProperty, using one Hashtable whose value
 * entry is overwritten for each property.
 */
using UnityEngine;
using System.Collections;
using static HeaderProto;

public class sdRoleInfoDetailWnd : MonoBehaviour
{
    public GameObject tab_Base;
    public GameObject tab_Atk;
    public GameObject tab_Def;
    public GameObject tab_Other;
    public GameObject tab_Rank;
    public GameObject tab_Guild;

    /// <summary>
    /// False until Start finishes, so the OnEnable that Unity issues before Start does nothing.
    /// </summary>
    private bool hasInit = false;

    public void Hide()
    {
        WndAni.HideWndAni(this.gameObject, false, "bg_grey");
    }

    public void Start()
    {
        Singleton<sdGlobalDatabase>.Instance.mainChar.RefreshProp();
        ShowTab(DetailType.Base);
        hasInit = true;
        OnEnable();
    }

    public void OnShowBase()
    {
        ShowTab(DetailType.Base);
    }

    public void OnShowAtk()
    {
        ShowTab(DetailType.Atk);
    }

    public void OnShowDef()
    {
        ShowTab(DetailType.Def);
    }

    public void OnShowOther()
    {
        ShowTab(DetailType.Other);
    }

    public void OnShowRank()
    {
        ShowTab(DetailType.Rank);
    }

    public void OnShowGuild()
    {
        ShowTab(DetailType.Guild);
    }

    private void ShowTab(DetailType index)
    {
        // Exactly one tab is left active; every OnShow handler routes here.
        tab_Base.SetActive((int)index == (int)DetailType.Base ? true : false);
        tab_Atk.SetActive(index == DetailType.Atk ? true : false);
        tab_Def.SetActive(index == DetailType.Def ? true : false);
        tab_Other.SetActive(index == DetailType.Other ? true : false);
        tab_Rank.SetActive(index == DetailType.Rank ? true : false);
        tab_Guild.SetActive(index == DetailType.Guild ? true : false);
    }

    /// <summary>
    /// Turns a raw stat into a two-decimal percentage as value*100/(value + level*270 + 2700); e.g.
    /// value 100 at level 10 gives 10000/5500, shown as 1.82. Zero returns "0" without decimals.
    /// </summary>
    private string GetPropertyPercent(float value, float level)
    {
        if (value == 0) return "0";
        return (value * 100 / (value + level * 270 + 2700)).ToString("0.00");
    }

    private void OnEnable()
    {
        if (!hasInit)
        {
            return;
        }
        Hashtable param = new Hashtable();
        var charTemp = Singleton<sdGlobalDatabase>.Instance.mainChar;
        var playerProp = (sdPlayerProperty)Singleton<sdGlobalDatabase>.Instance.mainChar.Property;
        if (charTemp == null) return;

        // 防御抗性
        var defProp = playerProp.Def;
        // The main character's level is shared by all six percentage calculations below.
        var defLevel = charTemp.Property.Level;
        var defPropPercent = GetPropertyPercent(defProp, defLevel);
        // Each text from GetShowStr is used as a format string with the percentage as its only
        // argument.
        var defDes = string.Format(sdConfDataMgr.Instance().GetShowStr("DefDesc"), defPropPercent);
        param["value"] = defDes;
        Singleton<sdUICharacter>.Instance.SetProperty("DefDes", param);

        // 破甲
        var pierceProp = playerProp.Pierce;
        defPropPercent = GetPropertyPercent(pierceProp, defLevel);
        defDes = string.Format(sdConfDataMgr.Instance().GetShowStr("PierceDesc"), defPropPercent);
        param["value"] = defDes;
        Singleton<sdUICharacter>.Instance.SetProperty("PierceDesc", param);

        // 冰防御
        var iceDefProp = playerProp.IceDef;
        defPropPercent = GetPropertyPercent(iceDefProp, defLevel);
        defDes = string.Format(sdConfDataMgr.Instance().GetShowStr("IceDefDesc"), defPropPercent);
        param["value"] = defDes;
        Singleton<sdUICharacter>.Instance.SetProperty("IceDefDesc", param);
            
        // 火防御
        var fireDefProp = playerProp.FireDef;
        defPropPercent = GetPropertyPercent(fireDefProp, defLevel);
        defDes = string.Format(sdConfDataMgr.Instance().GetShowStr("FireDefDesc"), defPropPercent);
        param["value"] = defDes;
        Singleton<sdUICharacter>.Instance.SetProperty("FireDefDesc", param);
            
        // 毒防御
        var poisonDefProp = playerProp.PoisonDef;
        defPropPercent = GetPropertyPercent(poisonDefProp, defLevel);
        defDes = string.Format(sdConfDataMgr.Instance().GetShowStr("PoisonDefDesc"), defPropPercent);
        param["value"] = defDes;
        Singleton<sdUICharacter>.Instance.SetProperty("PoisonDefDesc", param);
            
        // 雷防御
        var thunderDefProp = playerProp.ThunderDef;
        defPropPercent = GetPropertyPercent(thunderDefProp, defLevel);
        defDes = string.Format(sdConfDataMgr.Instance().GetShowStr("ThunderDefDesc"), defPropPercent);
        param["value"] = defDes;
        Singleton<sdUICharacter>.Instance.SetProperty("ThunderDefDesc", param);

        //军衔相关
        var militarylevel = Singleton<sdGlobalDatabase>.Instance.mainChar.MilitaryLevel;
        sdHashtable levelTable = sdConfDataMgr.Instance().GetTable("militarylevel");
        // Military data is keyed by the current military level; an unknown level leaves the rank
        // fields as they were.
        if (levelTable.ContainsKey(militarylevel))
        {
            sdHashtable tableConfig = levelTable[militarylevel] as sdHashtable;
            param["value"] = tableConfig["name"];
            Singleton<sdUICharacter>.Instance.SetProperty("MilitaryRank", param);

            param["value"] = tableConfig["phypower"];
            Singleton<sdUICharacter>.Instance.SetProperty("RankEP", param);

            param["value"] = tableConfig["experience"];
            Singleton<sdUICharacter>.Instance.SetProperty("RankExp", param);

            param["value"] = tableConfig["money"];
            Singleton<sdUICharacter>.Instance.SetProperty("RankMoney", param);

            param["value"] = tableConfig["hp"];
            Singleton<sdUICharacter>.Instance.SetProperty("RankHP", param);

            param["value"] = tableConfig["attack"];
            Singleton<sdUICharacter>.Instance.SetProperty("RankAtk", param);
        }

        //公会相关
        if (Singleton<sdGuildManager>.Instance.m_DBID == 0)
        {
            // An m_DBID of 0 is treated as having no guild, and the guild fields are reset.
            Singleton<sdUICharacter>.Instance.Set_Guild_Property_to_initial();
        }
        else
        {
            sdHashtable dic_guildtechlevelconfig = sdConfDataMgr.Instance().GetTable("dmdsguildconfig.guildtechlevelconfig");

            for (int i = 0; i < Singleton<sdGuildManager>.Instance.m_lstTech.Count; ++i)
            {
                SGuildTech data = Singleton<sdGuildManager>.Instance.m_lstTech[i];
                // Tech config keys combine id and level as TechID*10000 + Level, e.g. tech 12 at
                // level 3 gives 120003; techs without an entry are skipped.
                int key = data.m_TechID * 10000 + data.m_Level;

                if (!dic_guildtechlevelconfig.ContainsKey(key)) continue;

                sdHashtable conf = dic_guildtechlevelconfig[key] as sdHashtable;
                string mark = conf["Type"].ToString();
                // Type 0 entries set no property; any other type names the target field, e.g. Type
                // 2 writes Guild2.
                if (mark == "0") continue;
                mark = "Guild" + mark;

                // Per is divided with integer division, so 250 shows as 2 and anything under 100
                // as 0.
                param["value"] = (int)conf["Per"] / 100;
                Singleton<sdUICharacter>.Instance.SetProperty(mark, param);                
            }

        }

    }

}
