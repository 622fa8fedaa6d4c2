public enum AvatarGachaAniState
{
	Close,
	Emotion_ThumbUp,
	Holding = 3,
	Open,
	Pickup,
	PickupCombo,
	Searching,
	Walking,
	WalkingLeft,
}
