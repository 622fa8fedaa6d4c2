public enum ButtonCheckType
{
	SpriteName,
	Point,
	Boolean
}
