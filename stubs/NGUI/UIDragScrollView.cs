// Replaces NGUI's UIDragScrollView: lets a drag on a child move its scroll view (there are no drags here).
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
}
