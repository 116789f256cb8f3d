/*
 * Plays a person's fling, ground-hit and splash sounds as its SwipeChuck raises throw, ground and
 * water events. The serialized flag chooses between the female and male fling sound.
 */
using UnityEngine;

namespace Goon {
	[RequireComponent(typeof(SwipeChuck))]
	public class PeopleAudio : GoonBehaviour
	{
		[SerializeField] private bool isFemale = false;

		private SwipeChuck swiper;

        /// <summary>
        /// Fetches the required SwipeChuck before OnEnable subscribes to it. Unlike ComboBreaker,
        /// this override does not call base.Awake.
        /// </summary>
        protected override void Awake()
        {
            swiper = GetComponent<SwipeChuck>();
        }

        private void OnEnable()
        {
            swiper.OnThrown += PlayThrownSound;
            swiper.OnCollideWithGround += PlayGroundedSound;
            swiper.OnCollideWithWater += PlayWaterSound;
        }

        private void OnDisable()
        {
            swiper.OnThrown -= PlayThrownSound;
            swiper.OnCollideWithGround -= PlayGroundedSound;
            swiper.OnCollideWithWater -= PlayWaterSound;
        }

        private void PlayThrownSound()
		{
			if (isFemale)
				SFXManager.PlaySound(SFXManager.SFX.PERSON_FLINGF);
			else
				SFXManager.PlaySound(SFXManager.SFX.PERSON_FLINGM);
		}
		private void PlayGroundedSound() { SFXManager.PlaySound(SFXManager.SFX.PERSON_HITGROUND); }
		private void PlayWaterSound() {SFXManager.PlaySound(SFXManager.SFX.PERSON_SPLASH); }
	}
}
