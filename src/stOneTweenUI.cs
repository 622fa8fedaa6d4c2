public class stOneTweenUI
{
	public TweenScale[] card_scale = new TweenScale[4];
	public sdUIObjectRotation card_objrotate;
	public TweenScale item_scale;
	public TweenScale effect_scale;
	public TweenScale effect1_scale;
	public TweenScale sprite_title;
}
