// Replaces NGUI's UIFont: a bitmap font (the art is missing, so it draws nothing).
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
