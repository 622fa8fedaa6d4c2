/// <summary>
/// Grid of the role window; lays its children out again on request.
/// </summary>
public class sdGrid : UIGrid
{
	public void Reposstion()
	{
		Reposition();
	}
}
