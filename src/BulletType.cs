public enum BulletType
{
	emBule_Line1 = 1,
	emBule_Line2,
	emBule_Line3,
	emBule_Line4,
	emBule_UpLine,
	emBule_DownLine,
}
