/*
 * Defines plain data types: an empty PurchaseTest, monster drop and player info records, and
 * TempBag, which totals dropped money and counts dropped items by ID. TempBag is the only type
 * with behaviour.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Prime31;

//----------------------------------------------------------------------------
public class PurchaseTest : MonoBehaviourGUI
{

}


/// <summary>
/// 怪物掉落資訊
/// </summary>
//----------------------------------------------------------------------------
public class SDMonsterDrop
{
    private string roleName;
    public int[] items;
    public int[] itemCount;
    public int money;
}
//----------------------------------------------------------------------------
public class TempItem
{
    public int itemId;  //ItemBase Id
    public int itemCount;   // 怪物掉落道具數量
}
//----------------------------------------------------------------------------
public class TempBag
{
    public int money;   // 怪物掉落金錢
    public List<TempItem> itemList = new List<TempItem>();  // 怪物掉落道具
    //----------------------------------------------------------------------------
    public void Clear()
    {
        // Resets money to 0 and empties the list while keeping the same list object.
        money = 0;
        itemList.Clear();
    }
    //----------------------------------------------------------------------------
    public void AddItem(int itemId)
    {
        bool exist = false;
        // A linear search by itemId, so as long as entries are added only through AddItem, each ID
        // appears once. For example, AddItem(5), AddItem(7), AddItem(5) leaves [5×2, 7×1].
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].itemId == itemId)
            {
                itemList[i].itemCount += 1;
                exist = true;
                break;
            }
        }
        if (!exist)
        {
            // A new ID is appended with count 1, so list order follows each item's first
            // appearance.
            TempItem ti = new TempItem();
            ti.itemId = itemId;
            ti.itemCount = 1;
            itemList.Add(ti);
        }
    }
}

/// <summary>
/// 角色資訊
/// </summary>
//----------------------------------------------------------------------------
public class sdPlayerInfo
{
    /// <summary>
    /// Defaults to UInt64.MaxValue rather than 0.
    /// </summary>
    public ulong mDBID = UInt64.MaxValue;           //DBID
    public string mRoleName;                        //角色名稱
    public byte mGender;                            //性別
    public byte mSkinColor;                         //膚色
    public byte mHairStyle;                         //髮型
    public byte mBaseJob;                           //職業
    public byte mJob;                               //進階職業
    public int mLevel;                              //等級
    public byte mFaceType;                          //臉型
    public ushort mEquipCount;                      //裝備數量
    public UInt32[] mEquipID;                       //穿戴裝備
}
