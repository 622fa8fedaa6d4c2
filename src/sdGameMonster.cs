using UnityEngine;

/// <summary>
/// A monster, or a pet fighting beside its master.
/// </summary>
public class sdGameMonster : sdGameActor
{
}
