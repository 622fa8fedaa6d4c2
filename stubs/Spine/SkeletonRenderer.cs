// Stands in for the Spine runtime's SkeletonRenderer (draws nothing).
using UnityEngine;

public class SkeletonRenderer : MonoBehaviour
{
}
