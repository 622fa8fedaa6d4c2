// Stands in for the Standard Assets Vignetting image effect (draws nothing).
using UnityEngine;

public class Vignetting : MonoBehaviour
{
}
