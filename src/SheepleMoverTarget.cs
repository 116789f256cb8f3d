// Own class of the game: marks whether a sheep or person is already running away from the monster.
using UnityEngine;

namespace Goon
{
	public class SheepleMoverTarget : MonoBehaviour
	{
		public bool runningAwayNow;

		/// <summary>
		/// A unit taken again from the pool starts unscared.
		/// </summary>
		void OnEnable()
		{
			runningAwayNow = false;
		}
	}
}
