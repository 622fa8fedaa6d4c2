using UnityEngine;

/// <summary>
/// The player's own character.
/// </summary>
public class sdMainChar : sdGameActor
{
}
