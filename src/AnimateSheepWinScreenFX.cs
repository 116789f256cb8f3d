using UnityEngine;

namespace Goon {
/// <summary>
/// For FX animations on Sheep's legs.
/// </summary>
public class AnimateSheepWinScreenFX : GoonBehaviour {

		/// <summary>
		/// Just the dust clouds at feet
		/// </summary>
		[SerializeField]
		private ParticleSystem[] moveFX;
		
		/// <summary>
		/// Dust clound for coming to a stop, not he fire.
		/// </summary> 
		[SerializeField]
		private ParticleSystem[] moveStopFX;
		
		/// <summary>
		/// Controlled through Animation events in the Timeline
		/// </summary>
		public void PlayMoveFX() {
				for (int i=0;i<moveFX.Length;i++){ 
						moveFX[i].Play();	
				}
				// Stops the stop-dust clouds while the walking dust plays, so both never show at
				// once.
				for (int i=0;i<moveStopFX.Length;i++) {
						moveStopFX[i].Stop();
				} 
		}
}
}
