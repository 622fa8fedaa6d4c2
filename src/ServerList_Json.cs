/*
 * Plain field holders for a server-list JSON payload: one area record with its notice and a list
 * of ServerInfo entries, mapped by LitJson.
 */
using System.Collections.Generic;
using LitJson;

public class ServerInfo
{
    public string ServerID;
    public string ServerName;
    public int Status;
    public string IP;
    public string Port;
    public int Characters;
    public int Recommend;
    public string Msg;
}

public class ServerList_Json
{
    public string AreaID;
    public string AreaName;
    public string DefaultServerID;
    public string Notice;
    public List<ServerInfo> ServerList;
}
