// Own class of the game: raises Tap when its collider is pressed.
using UnityEngine;

namespace Goon
{
	public class Tappable : MonoBehaviour
	{
		/// <summary>
		/// Starts as an empty lambda so a tap with no listener does no harm.
		/// </summary>
		public System.Action Tap = () => { };

		void OnMouseDown()
		{
			Tap();
		}
	}
}
