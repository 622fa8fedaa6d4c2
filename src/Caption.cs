/// <summary>
/// One movie caption: its text and the times (ms from the movie's start) it is shown between.
/// </summary>
public class Caption
{
	public int Id;
	public int StartTime;
	public int EndTime;
	public string Script;
}
