/*
 * Compact pet entry for list views, with a comparison function for ordering such entries.
 * PetBagSort has the Comparison<T> shape used by List.Sort, returning a negative value when item
 * belongs before compare. Called pets come before uncalled ones. Called pets are ranked by team
 * number, then by three descending values, then by template ID. Uncalled pets are ranked by paper
 * count, then template ID.
 */
using System;

public class SPetSmallClass
{
    public uint iTemplateID;								// 模板id
    /// <summary>
    /// With the default 99, pets left without an assigned team sort after any pet given a lower
    /// number.
    /// </summary>
    public int iTeamNum = 99;								// 部队排序用的，数字越小越靠前
    public int iBaseJob;
    public int iGatherID;
    public string strName = String.Empty;
    public string strDesc = String.Empty;
    public int iLevel;
    public int iAbility = 1;
    public int iCurPaperNum;
    public int iMaxPaperNum;

    public bool bIsCalled;    //是否出战
    public ulong uuPetDBID;    //这只宠物在pet db里面的instance id
    public ulong uuCurExp = 0xFFFFFFFFFFFFFFFF;       //宠物当前经验值， 0xFFFFFFFFFFFFFFFF为宠物通过碎片可以召唤的情况
    public int iJinhua;
    public int iTupo;

    //宠物属性
    public sdPetProperty petProp;

    public static int PetBagSort2(SPetSmallClass item, SPetSmallClass compare)    //自定义排序函数
    {
        return 0;
    }

    /// <summary>
    /// Checks the four combinations of bIsCalled in turn, so exactly one branch decides. For
    /// example, if item is called and compare is not, the second test returns -1 and item goes
    /// first.
    /// </summary>
    public static int PetBagSort(SPetSmallClass item, SPetSmallClass compare)    //自定义排序函数
    {
        if (compare.bIsCalled && !item.bIsCalled)
        {
            return 1;
        }

        if (!compare.bIsCalled && item.bIsCalled)
        {
            return -1;
        }

        // Both called: lower iTeamNum first, then higher iJinhua, higher iTupo and higher iLevel
        // first. For example, item team 2 against compare team 1 returns 1, so item sorts after.
        if (compare.bIsCalled && item.bIsCalled)
        {
            if (compare.iTeamNum < item.iTeamNum)
            {
                return 1;
            }
            else if (compare.iTeamNum > item.iTeamNum)
            {
                return -1;
            }

            if (compare.iJinhua > item.iJinhua)
            {
                return 1;
            }
            else if (compare.iJinhua < item.iJinhua)
            {
                return -1;
            }

            if (compare.iTupo > item.iTupo)
            {
                return 1;
            }
            else if (compare.iTupo < item.iTupo)
            {
                return -1;
            }

            if (compare.iLevel > item.iLevel)
            {
                return 1;
            }
            else if (compare.iLevel < item.iLevel)
            {
                return -1;
            }

            // Final tie-break puts the smaller template ID first; only identical keys on every
            // level yield 0.
            if (compare.iTemplateID > item.iTemplateID)
            {
                return -1;
            }
            else if (compare.iTemplateID < item.iTemplateID)
            {
                return 1;
            }
            return 0;
        }

        // Both uncalled: more iCurPaperNum first, then smaller template ID, mirroring the called
        // branch's last step.
        if (!compare.bIsCalled && !item.bIsCalled)
        {
            if (compare.iCurPaperNum > item.iCurPaperNum)
            {
                return 1;
            }
            else if (compare.iCurPaperNum < item.iCurPaperNum)
            {
                return -1;
            }

            if (compare.iTemplateID > item.iTemplateID)
            {
                return -1;
            }
            else if (compare.iTemplateID < item.iTemplateID)
            {
                return 1;
            }
            return 0;
        }

        return 0;
    }
}
