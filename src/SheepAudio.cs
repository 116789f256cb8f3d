/*
 * Plays the sheep fling, ground-hit and splash sounds when the SwipeChuck on the same object
 * raises its throw, ground and water events, subscribed only while enabled.
 */
using UnityEngine;

namespace Goon {
	[RequireComponent(typeof(SwipeChuck))]
	public class SheepAudio : GoonBehaviour
	{
		private SwipeChuck swiper;

        /// <summary>
        /// Caches the required SwipeChuck before OnEnable uses it.
        /// </summary>
        protected override void Awake()
        {
            swiper = GetComponent<SwipeChuck>();
        }

		private void OnEnable () {
			swiper.OnThrown += PlayThrownSound;
			swiper.OnCollideWithGround += PlayGroundedSound;
			swiper.OnCollideWithWater += PlayWaterSound;
		}

        private void OnDisable () {
			swiper.OnThrown -= PlayThrownSound;
			swiper.OnCollideWithGround -= PlayGroundedSound;
			swiper.OnCollideWithWater -= PlayWaterSound;
		}

		private void PlayThrownSound () { SFXManager.PlaySound(SFXManager.SFX.SHEEP_FLING); }

		private void PlayGroundedSound () { SFXManager.PlaySound(SFXManager.SFX.SHEEP_HITGROUND); }

		private void PlayWaterSound () { SFXManager.PlaySound(SFXManager.SFX.SHEEP_SPLASH); }
	}
}
