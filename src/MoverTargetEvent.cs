// Own class of the game: a path node that tells its listeners when a mover reaches it.
using UnityEngine;

namespace Goon
{
	public class MoverTargetEvent : MonoBehaviour
	{
		/// <summary>
		/// Starts as an empty lambda, since it is invoked without a null check.
		/// </summary>
		public System.Action OnEventReached = () => { };
	}
}
