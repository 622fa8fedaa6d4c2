/// <summary>
/// Holds one schedule entry with an index, an id, a name, a weekday, begin and end times, an icon
/// and a flag for whether it has shown today.
/// </summary>
public class SActHintIconData
{
    /// <summary>
    /// The -1 defaults mark the index, weekday and time fields as unset.
    /// </summary>
    public int iIndex = -1;
    public int iActID;
    public string strActName = string.Empty;
    public int iWeekday = -1;
    public int iBegin_hour = -1;
    public int iBegin_minute = -1;
    public int iEnd_hour = -1;
    public int iEnd_minute = -1;
    public string strIcon = string.Empty;
    public bool bTodayHasShow;

    /// <summary>
    /// Copies every field into a new object; sharing the string references is harmless because
    /// strings are immutable.
    /// </summary>
    public SActHintIconData Clone()
    {
        return new SActHintIconData
        {
            iIndex = this.iIndex,
            iActID = this.iActID,
            strActName = this.strActName,
            iWeekday = this.iWeekday,
            iBegin_hour = this.iBegin_hour,
            iBegin_minute = this.iBegin_minute,
            iEnd_hour = this.iEnd_hour,
            iEnd_minute = this.iEnd_minute,
            strIcon = this.strIcon,
            bTodayHasShow = this.bTodayHasShow,
        };
    }
}
