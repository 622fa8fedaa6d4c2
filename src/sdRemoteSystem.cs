/*
 * Battle system whose init always succeeds and whose finl does nothing.
 */
using UnityEngine;

public class sdRemoteSystem : sdBattleSystem
{
    public sdRemoteSystem()
    {
    }

    public override bool init()
    {
        return true;
    }

    public override void finl()
    {
    }
}
