using UnityEngine;
using System.Collections;

namespace Goon
{
	
	/// <summary>
	/// Holds the Monster's particle fx, responds to fx indicators from animations.
	/// </summary>
	public class MonsterFX : GoonBehaviour
	{
		
		#region Variables
		
		/// water effect tracking
		private int numWaterSteps;
		
		/// is the monster over water?
		private bool isOverWater = true;
		
		/// current foot for water fx parsing
		private bool leftFoot;
		
		/// water medium front fx
		[SerializeField]
		private ParticleSystem frontWaterStep;
		
		/// water medium back fx
		[SerializeField]
		private ParticleSystem backWaterStep;
		
		/// water droppage particles data 0
		[SerializeField]
		private ParticleSystem drippage0;
		
		/// water droppage particles data 1
		[SerializeField]
		private ParticleSystem drippage1;
		
		/// particle data for emergence zone ripple in water
		[SerializeField]
		private ParticleSystem emergeRipple;
		
		/// left foot stomp fx
		[SerializeField]
		private ParticleSystem[] stompsL;
		
		/// right foot stomp fx
		[SerializeField]
		private ParticleSystem[] stompsR;
		
		/// is a stomp routine running?
		bool stompRunning;
		
		/// roar particle burst fx group
		[SerializeField]
		private ParticleSystem[] roar;
		
		#endregion
		
		#region Unity API
		
		// register events
		void OnEnable() {
			// Reset is called by the game reset event, so the water pattern starts again on
			// restart.
			EventManager.Game.OnGameReset += Reset;
		}
		
		// unregister events
		void OnDisable() {
			EventManager.Game.OnGameReset -= Reset;
		}
		
		#endregion
		
		#region No Callbacks
		
		/// <summary>
		/// plays fx on the front foot when stepping in water
		/// </summary>
		public void PlayFrontWaterStep() {
			if (isOverWater) {
				if (!frontWaterStep.isPlaying) {
					frontWaterStep.Play();
					
					// stop water fx pattern splashing
					if (++numWaterSteps >= 4) isOverWater = false;
				}
			}
		}
		
		/// plays fx on the back foot when stepping in water
		public void PlayBackWaterStep() {
			if (isOverWater) {
				if (!backWaterStep.isPlaying) {
					backWaterStep.Play();
					
					// stop water fx pattern splashing
					if (++numWaterSteps >= 4) isOverWater = false;
				}
			}
		}
		
		/// plays effect on body in water when monster emerges
		public void PlayEmergeDrippage() {
			drippage0.Play();
			drippage1.Play();
		}
		
		/// plays ripple ring around emergence point
		public void PlayEmergeRipple() {
			emergeRipple.Play();
		}
		
		/// plays monster feet stomping when walking on land
		public void StompEvent() {
			// Ignores a stomp while the one before is still waiting out its frame.
			if (!stompRunning) StartCoroutine(StompEventCoroutine());
		}
		
		/// sub-routine for parsing feet effects validation
		private IEnumerator StompEventCoroutine() {
			// Waits one frame so that a water step in the same frame can clear isOverWater first.
			stompRunning = true;
			yield return null;
			if (!isOverWater) {
				if (leftFoot) {
					foreach (var fx in stompsL) {
						fx.Play();
					}
				} else {
					foreach (var fx in stompsR) {
						fx.Play();
					}
				}
				// The feet alternate only on land, starting with the right foot after a reset.
				leftFoot = !leftFoot;
			}
			stompRunning = false;
		}
		
		/// handles different roar fx
		private void PlayRoar() {
			foreach (var v in roar) v.Play();
		}
		
		/// wrapper for spittle animation event
		public void SpittleEvent() {
			PlayRoar();
		}
		
		/// wrapper for roar2 animation event
		public void Roar2Event() {
			PlayRoar();
		}
		
		/// resets status variables of monster stomping fx
		private void Reset() {
			isOverWater = true;
			numWaterSteps = 0;
			leftFoot = false;
			// Cleared by hand because a stomp coroutine stopped partway would leave it set.
			stompRunning = false;
		}
		
		#endregion
		
	}
}
