// Replaces NGUI's UIPlaySound: the click sound of a button (silent here).
using UnityEngine;

public class UIPlaySound : MonoBehaviour
{
}
