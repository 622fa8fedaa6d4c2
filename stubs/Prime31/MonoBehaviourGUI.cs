// Stands in for Prime31's demo base class MonoBehaviourGUI.
using UnityEngine;

namespace Prime31
{
	public class MonoBehaviourGUI : MonoBehaviour
	{
	}
}
