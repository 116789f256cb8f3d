using UnityEngine;

namespace Goon
{
	/// <summary>
	/// Calls specific sound when the Monster functions are called in the Level.
	/// </summary>
	public class MonsterSFX : MonoBehaviour {
		
		/// <summary>
		/// Plays a sound on the MonsterSound channel for opening mouth sequence.
		/// </summary>
		private void OpenMouthEvent() {
			// These private methods are reached only by name, as animation events, so renaming
			// them breaks those events.
			SFXManager.PlaySound(SFXManager.SFX.MONSTER_OPENMOUTH);
		}
		
		/// <summary>
		/// Plays a sound on the MonsterSound channel for mouth closing sequence.
		/// </summary>
		private void CloseMouthEvent() {
			SFXManager.PlaySound(SFXManager.SFX.MONSTER_CLOSEMOUTH);
		}
		
		/// <summary>
		/// Plays a sound on the MonsterSound channel for his footsteps.
		/// </summary>
		private void StompEvent() {
			// StompEvent here and in MonsterFX and MonsterCameraShake all handle the same
			// animation event name.
			SFXManager.PlaySound(SFXManager.SFX.MONSTER_STEP);
		}
		
		/// <summary>
		/// Plays a loud sound on the MonsterSound channel that plays in the Level.
		/// </summary>
		private void RoarEvent() {
			SFXManager.PlaySound(SFXManager.SFX.MONSTER_ROAR);
		}
		
		/// <summary>
		/// Plays a loud sound on the MonsterSound channel that plays in the Level.
		/// </summary>
		private void Roar2Event() {
			SFXManager.PlaySound(SFXManager.SFX.MONSTER_ROAR2);
		}
		
		/// <summary>
		/// Plays a loud sound when the Level starts for his emergence.
		/// </summary>
		private void EmergeEvent() {
			// The emergence starts the city chaos ambience along with the monster's own sound.
			SFXManager.PlaySound(SFXManager.SFX.MONSTER_EMERGE);
			SFXManager.PlaySound(SFXManager.SFX.ENVIRONMENT_CITYCHAOS);
		}
		
		/// <summary>
		/// Plays the normal breathing after the roar.
		/// </summary>
		private void BreatheEvent() {
			SFXManager.PlaySound(SFXManager.SFX.MONSTER_BREATHING);
		}
		
	}
}
