/*
 * Gathers a character's identity and appearance (IDs, gender, hair, skin, face, job, level, name,
 * guild, hat and outfit flags) from one of several player or protocol record types into a single
 * set of public fields. Each constructor copies only what its source carries, so unset fields keep
 * their defaults. The sdPlayerProperty path can replace the appearance with random values, and
 * IsValidJob checks the job code afterwards.
 */
using System;
using System.Text;
using UnityEngine;
using System.Security.Cryptography;


public class sdGameActorCreateInfo
{
    public byte mGender;
    public byte mSkinColor;
    public byte mHairStyle;
    public byte mBaseJob;
    public byte mJob;
    public int mLevel;
    public byte mFaceType;
    public string mRoleName;
    public int militaryLevel; //兵团等级
    public int vipLevel;
    public bool mbWithAvatar; //带不带时装
    public ulong mGuildID; //公会编号
    public string mGuildName; //公会名称
    /// <summary>
    /// ulong.MaxValue marks an ID as unset; the sdCreateCharInfo constructor never assigns either
    /// ID, and the sdPlayerInfo constructor leaves mObjID unset.
    /// </summary>
    public ulong mDBID = ulong.MaxValue; //角色ID
    public ulong mObjID = ulong.MaxValue; //角色对象ID
    /// <summary>
    /// Defaults to true, so the sdPlayerInfo and sdCreateCharInfo constructors, which never assign
    /// it, leave the hat shown.
    /// </summary>
    public bool mbWithHat = true;
    public sdGameActorCreateInfo(sdPlayerInfo info)
    {
        this.mDBID = info.mDBID;
        this.mGender = info.mGender;
        this.mHairStyle = info.mHairStyle;
        this.mSkinColor = info.mSkinColor;
        this.mBaseJob = info.mBaseJob;
        this.mJob = info.mJob;
        this.mLevel = info.mLevel;
        this.mFaceType = info.mFaceType;
    }

    /// <summary>
    /// Fills both mBaseJob and mJob from the one job value, and takes mSkinColor from the source's
    /// hairColor field.
    /// </summary>
    public sdGameActorCreateInfo(sdCreateCharInfo info)
    {
        this.mGender = info.gender;
        this.mHairStyle = info.hairStyle;
        this.mSkinColor = info.hairColor;
        this.mBaseJob = info.job;
        this.mJob = info.job;
        this.mFaceType = info.faceType;
    }

    public sdGameActorCreateInfo(sdPlayerProperty info, bool isRandomSkins = false)
    {
        this.mDBID = info.DBID;
        this.mObjID = info.ObjID;
        this.mGender = (byte)info.Sex;
        this.mBaseJob = (byte)info.BaseJob;
        this.mJob = info.Job;
        this.mLevel = info.Level;
        this.mRoleName = info.Name;
        this.mbWithHat = info.WithHat==1;
        this.mbWithAvatar = info.WithAvatar == 1;
        this.mHairStyle = info.HairStyle;
        this.mSkinColor = info.SkinColor;
        this.mFaceType = info.FaceType;
        this.militaryLevel = info.MilitaryLevel;
        // Runs after the copy, so the copied hair, skin and face values are overwritten.
        if (isRandomSkins)
        {
            this.RandomSkins();
        }
    }
    public sdGameActorCreateInfo(CliProto.SOtherInfoWithPos info)
    {
        this.mDBID = info.m_RoleInfo.m_RoleInfo.m_RoleInfo.m_DBRoleId;
        this.mObjID = info.m_RoleInfo.m_ObjID;
        this.mGender = info.m_RoleInfo.m_RoleInfo.m_RoleInfo.m_Gender;
        this.mHairStyle = info.m_RoleInfo.m_RoleInfo.m_RoleInfo.m_HairStyle;
        this.mSkinColor = info.m_RoleInfo.m_RoleInfo.m_RoleInfo.m_SkinColor;
        this.mBaseJob = info.m_RoleInfo.m_RoleInfo.m_RoleInfo.m_BaseJob;
        this.mFaceType = info.m_RoleInfo.m_RoleInfo.m_RoleInfo.m_FaceType;
        this.mJob = info.m_RoleInfo.m_RoleInfo.m_RoleInfo.m_Job;
        this.mLevel = info.m_RoleInfo.m_RoleInfo.m_RoleInfo.m_Level;
        // The role and guild names arrive as raw byte arrays and are decoded as UTF-8.
        this.mRoleName = Encoding.UTF8.GetString(info.m_RoleInfo.m_RoleInfo.m_RoleInfo.m_RoleName);
        this.militaryLevel = info.m_MilitaryLevel;
        this.vipLevel = info.m_VipLevel;
        this.mbWithHat = info.m_WithHat == 1;
        this.mbWithAvatar = info.m_WithAvatar == 1;
        this.mGuildID = info.m_GuildDBID;
        this.mGuildName = Encoding.UTF8.GetString(info.m_GuildName);
    }
    public sdGameActorCreateInfo(HeaderProto.SRoleBaseInfo info)
    {
        this.mDBID = info.m_DBID;
        this.mGender = (byte)info.m_Sex;
        this.mHairStyle = (byte)info.m_HairStyle;
        this.mSkinColor = (byte)info.m_SkinColor;
        this.mBaseJob = (byte)info.m_BaseJob;
        this.mJob = (byte)info.m_Job;
        this.mLevel = info.m_Level;
        this.mFaceType = (byte)info.m_FaceType;
        this.militaryLevel = info.m_MilitaryLevel;
        this.mbWithHat = info.m_WithHat == 1;
        this.mbWithAvatar = info.m_WithAvatar == 1;
    }

    public sdGameActorCreateInfo(sdFriend info)
    {
        // ulong.Parse and int.Parse throw on null or non-numeric text, so a friend record with a
        // bad id or level stops construction.
        mDBID = ulong.Parse(info.id);
        mGender = (byte)info.gender;
        mHairStyle = (byte)info.hairStyle;
        mSkinColor = (byte)info.color;
        mBaseJob = (byte)info.job;
        mJob = (byte)info.job;
        mLevel = int.Parse(info.level);
        // Converting to a byte and testing it for > 0 gives the same value as bWithHat itself.
        mbWithHat = (byte)((info.bWithHat) ? 1 : 0) > 0;
        mbWithAvatar = (byte)((info.bWithAvatar) ? 1 : 0) > 0;
        mFaceType = (byte)info.faceType;
    }
    void RandomSkins()
    {
        // Random.Range with int arguments excludes the upper bound, so hair and face fall in 0–6
        // and skin in 0–7.
        this.mHairStyle = (byte)UnityEngine.Random.Range(0, 7);
        this.mSkinColor = (byte)UnityEngine.Random.Range(0, 8);
        this.mFaceType = (byte)UnityEngine.Random.Range(0, 7);
    }
    /// <summary>
    /// 只有四个职业可选，战士、魔法师、刺客、牧师
    /// </summary>
    public bool IsValidJob()
    {
        // For example, mJob 4 passes, but 0, the default when no job was copied, fails.
        if (this.mJob != 1 && this.mJob != 4 && this.mJob != 7 && this.mJob != 10)
        {
            return false;
        }
        return true;
    }
}
