// Replaces NGUI's UIDrawCall: the batch a widget is drawn in (nothing is drawn here, so widgets have none).
public class UIDrawCall
{
	public int renderQueue;
}
