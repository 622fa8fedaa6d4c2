/*
 * Plain data holders for an area listing: one record of per-platform app, patch, market-link and
 * notice strings, plus a list of areas, each with an ID, a name and a server URL.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;


public class AreaInfo
{
    public string AreaID;
    public string AreaName;
    public string ServerURL;
    
    public AreaInfo()
    {
        // An AreaInfo whose ID is never assigned keeps "-1" rather than null.
        AreaID = "-1";
    }
}

public class AreaList_Json 
{
    public string Android_app;
    public string Android_patch;
    public string Android_marketUrl;
    public string ios_app;
    public string ios_patch;
    public string ios_marketUrl;
    public string CDNURL;
    public string O_marketUrl;
    public string N_marketUrl;
    public string Area_name;
    public string notice_Google;
    public string notice_NStore;
    public string notice_OStore;
    public string notice_ios;

    public List<AreaInfo> AreaList;
}
