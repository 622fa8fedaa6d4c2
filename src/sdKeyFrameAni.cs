using UnityEngine;

/// <summary>
/// A sprite's key-frame animation; it plays while the component is enabled.
/// </summary>
public class sdKeyFrameAni : MonoBehaviour
{
}
