// Replaces NGUI's UIDraggablePanel, the older name of the scroll view.
public class UIDraggablePanel : UIScrollView
{
}
