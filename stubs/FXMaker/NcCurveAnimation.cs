// Stands in for FXMaker's NcCurveAnimation effect component (animates nothing).
using UnityEngine;

public class NcCurveAnimation : MonoBehaviour
{
}
