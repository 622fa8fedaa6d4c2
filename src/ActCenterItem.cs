/// <summary>
/// One activity of the activity centre or of the guild: its card, the level it opens at, the
/// weekdays it is open (iOpenTime1 Monday to iOpenTime7 Sunday, 1 is open) and the tries of the day.
/// </summary>
public class ActCenterItem
{
	public int iUID;
	public int iActID;
	public string strActName;
	public string strIcon;
	public int iOpenLevel;
	public int iOpenTime1;
	public int iOpenTime2;
	public int iOpenTime3;
	public int iOpenTime4;
	public int iOpenTime5;
	public int iOpenTime6;
	public int iOpenTime7;
	public int iMaxTimes;
	public int iCurTimes;
	public int iBuyTimes;
}
