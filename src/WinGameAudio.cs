// Own class of the game: the sounds of the monster's fat fall on the win screen.
using UnityEngine;

namespace Goon
{
	public class WinGameAudio : MonoBehaviour
	{
		/// <summary>
		/// The fat body hitting the ground: a heavy step.
		/// </summary>
		public void PlayMonsterFatBounceAudio()
		{
			SFXManager.PlaySound(SFXManager.SFX.MONSTER_STEP);
		}

		/// <summary>
		/// The full monster lying there: its breathing.
		/// </summary>
		public void PlayMonsterFatIdleAudio()
		{
			SFXManager.PlaySound(SFXManager.SFX.MONSTER_BREATHING);
		}
	}
}
