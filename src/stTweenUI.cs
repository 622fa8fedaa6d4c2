public class stTweenUI
{
	public TweenPosition item_pos;
	public TweenPosition item_y_pos;
	public TweenRotation card_rotate;
	public TweenScale card_scale;
	public sdUIObjectRotation card_objrotate;
	public TweenScale item_scale;
	public TweenScale effect_scale;
	public TweenScale effect1_scale;
}
