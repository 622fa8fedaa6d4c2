/*
 * Holds one barrage entry: a start and end bound, a text list created empty, and font and timing
 * settings.
 */
using System.Collections.Generic;
// 世界boss弹幕数据
public class WorldBossBarrage
{
    public int iIndex;
    public int iDemageStart;
    public int iDemageEnd;
    public List<string> listTxt = new List<string>();
    public int iFontType;
    public int iFontLine;
    public string strFontColor;
    public int iFontSize;
    public int iFontTime;
    public int iSpeedTime;
}
