using UnityEngine;

/// <summary>
/// The player's own control of the main character; in auto mode it fights by itself.
/// </summary>
public class FingerControl : AutoFight
{
}
