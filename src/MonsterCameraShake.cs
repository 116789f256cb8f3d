using UnityEngine;
using System.Collections;

namespace Goon
{
	
	/// <summary>
	/// Main camera shake event executor for the Monster.
	/// </summary>
	public class MonsterCameraShake : MonoBehaviour {
		/// <summary>
		/// Set while a shake coroutine runs, so shake requests that overlap it are dropped rather
		/// than stacked.
		/// </summary>
		private bool monsterShaking;
		
		/// <summary>
		/// Clears the flag on re-enable, because disabling the object stops the coroutine that
		/// would have reset it.
		/// </summary>
		void OnEnable() {
			monsterShaking = false;
		}
		
		/// <summary>
		/// Calls tempered shake to simulate the monster's roar
		/// </summary>
		public void RoarEvent() {
			Shake(4f);
		}
		
		/// <summary>
		/// Calls tempered shake to simulate the monster's roar
		/// </summary>
		public void Roar2Event() {
			Shake(4f);
		}
		
		/// <summary>
		/// Calls tempered shake to simulate the monster's stride
		/// </summary>
		public void StompEvent() {
			Shake (0.2f);
		}
		
		/// <summary>
		/// Calls big tempered shake to simulate the monster's emergence
		/// </summary>
		public void ShakeEvent() {
			Shake (0.6f);
		}
		
		public void Shake2Event() {
			Shake (0.4f);
		}
		
		/// <summary>
		/// The value t is both the shake strength passed on and the number of seconds of game time
		/// that later requests are ignored.
		/// </summary>
		private void Shake(float t){
			if (!monsterShaking) {
				EventManager.Screen.OnScreenShake(t);
				StartCoroutine(WaitForShake(t));
			}
		}
		
		private IEnumerator WaitForShake(float t) {
			
			monsterShaking = true;
			
			while (t>0f) {
				yield return null;
				t-= TimeManager.DeltaTime();
			}
					
			monsterShaking = false;
		}
		
	}
}
