// Replaces NGUI's UIScrollBar: the slider that shows a scroll view's position.
public class UIScrollBar : UISlider
{
}
