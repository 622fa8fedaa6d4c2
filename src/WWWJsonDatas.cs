/*
 * Plain data classes that LitJson fills from the popup JSON. One document holds a minimum level
 * and a list of popups, and each popup holds a list of purchasable items. The public field names
 * are the JSON keys they map to.
 */
using UnityEngine;
using System.Collections.Generic;

public class WWWPopupItem
{
    public bool isBuyAble;
    public int packagetype;
    public string texturename;
    public double price;
    public int pricetype;
    public int packageid;

    public int buycount;
    public int buylimit;
    public string productcode;

    public int linkTypeMain;
    public int linkTypeSub;
};

public class WWWPopup
{
    public bool show;
    public int showPeriod;
    public int showtype;    //UIPopupWWWManager.PopupShowType
    public int conditionValue; //show Type이 무슨 조건에 의한 Type인지에 따른 추가 값이다. Ex)Freeday일때 어떤 요일의 무료 인지.

    public int sequence;
    public int layertype;

    public int levelmin;
    public int levelmax;

    public bool isAbleEachBuy;
    public string bgtexturename;

    public int PanelType;

    public List<WWWPopupItem> list;
};

public class WWWPopup_Json
{
    public int showminlevel;
    public List<WWWPopup> list;
};

static public class WWWJson
{
    static public T Parse<T>(string _src)
    {
        // The raw JSON is logged only inside the editor, while parsing works the same everywhere.
        if (Application.isEditor == true)
        {
            Debug.Log("WWWJson src = " + _src);
        }

        return LitJson.JsonMapper.ToObject<T>(_src);
    }
};
