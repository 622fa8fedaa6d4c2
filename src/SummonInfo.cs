/*
 * Two plain data holders with public fields and defaults: TeleportInfo carries teleport settings
 * such as speed, move time, cast actor and centre, and SummonInfo carries a summon's ID,
 * placement, scale, rotation, skill and flight flags.
 */
using UnityEngine;

public class TeleportInfo
{
    public int Type=0;
    public  bool TeleportState = false;
    public  float MoveSpeed = 0.0f;
    public  sdActorInterface castActor = null;
    public int  PlayActionProbality = 10000;
    public float MoveTime = -1f;
    public Vector3 castCenter = Vector3.zero;
}

public class SummonInfo
{
    public int summonID = 0;
    public Vector3 pos = Vector3.zero;
    public Vector3 targetPos = Vector3.zero;
    public Vector3 scale = Vector3.one;
    public Quaternion rotate = Quaternion.identity;
    public bool bFly = true;

    public int skillID = 0;
    public bool bParabola = false;

    public object userdata = null;
    public object userdata1 = null;
}
