/*
 * The ATYPE_ names alias the eAT_ members and share values 1 to 3, while 0 is invalid.
 */
using UnityEngine;

public enum eActivityType
{
    eAT_Invalid = 0,
    eAT_PT = 1,
    eAT_MD = 2,
    eAT_FD = 3,
    ATYPE_BATTLE_TRAIN_PARTNER = eAT_PT,
    ATYPE_BATTLE_TRAIN_MONEY = eAT_MD,
    ATYPE_EDT = eAT_FD,
}
