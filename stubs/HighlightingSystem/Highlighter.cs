// Stands in for HighlightingSystem: outline highlights that draw nothing.
using UnityEngine;

namespace HighlightingSystem
{
	public class Highlighter : MonoBehaviour
	{
		public void On(Color color)
		{
		}

		public void FlashingOn(Color color1, Color color2, float freq)
		{
		}

		public void FlashingOff()
		{
		}

		public void SeeThroughOff()
		{
		}
	}

	public class HighlightingMobile : MonoBehaviour
	{
	}
}
