using UnityEngine;
using System.Collections;

namespace Goon
{

		/// Controls the following sheep in the menus.
		public class AnimateSheepWinScreen : GoonBehaviour {
								
				/// <summary>
				/// Null when no one listens, and the timer checks for that before calling.
				/// </summary>
				public System.Action OnWalkOffComplete;
			
				/// <summary>
				/// Animates playing and setting the sheep flag when done with the animation.
				/// </summary>
				public void AnimateWalkOffScreen() {
						this.animation.Play ("Move");
						StartCoroutine (AnimationTimer());
				}
				
				/// <summary>
				/// Notifies listeners when done.
				/// </summary>
				private IEnumerator AnimationTimer() {
						// Uses real scaled time instead of TimeManager, and assumes the Move clip
						// plays at speed 1.
						yield return new WaitForSeconds (this.animation["Move"].length);
						if ( OnWalkOffComplete != null ) {
							OnWalkOffComplete();
						}
				}
				
		}
}
