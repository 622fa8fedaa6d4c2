/*
 * Pairs an unsigned 64-bit ID with a name that starts empty, never null.
 */
using System;
using UnityEngine;


public class sdFmTowerRole
{

    public UInt64 m_RoleDBID;
    public string m_RoleName = string.Empty;

}
