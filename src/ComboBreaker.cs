/*
 * Resets the shared combo counter through ComboTracker whenever the SwipeChuck on the same object
 * reports a ground hit, subscribed only while enabled.
 */
using UnityEngine;

namespace Goon {
	[RequireComponent(typeof(SwipeChuck))]
	public class ComboBreaker : GoonBehaviour
	{
		private SwipeChuck swiper;

        protected override void Awake()
        {
            base.Awake();

            swiper = GetComponent<SwipeChuck>();
        }

        private void OnEnable() { swiper.OnCollideWithGround += CCCCComboBreaker; }
		private void OnDisable() { swiper.OnCollideWithGround -= CCCCComboBreaker; }

		private void CCCCComboBreaker() { ComboTracker.ResetComboCounter(); }
	}
}
