/// <summary>
/// Pairs a name with a damage value and provides a comparison that sorts items by damage.
/// </summary>
public class SWBBulletScreenItem
{
    public string strName = string.Empty;
    public int iDamage;

    /// <summary>
    /// Sorts ascending by iDamage; for example, item 10 against compare 5 returns 1, so item goes
    /// after compare.
    /// </summary>
    public static int wBBulletSort(SWBBulletScreenItem item, SWBBulletScreenItem compare)
    {
        if (compare.iDamage < item.iDamage)
        {
            return 1;
        }
        else if (compare.iDamage > item.iDamage)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
}
