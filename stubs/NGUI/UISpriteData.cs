// Replaces NGUI's UISpriteData: one sprite's place in its atlas.
public class UISpriteData
{
}
