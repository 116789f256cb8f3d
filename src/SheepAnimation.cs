/*
 * Switches a sheep's legacy Animation clips in response to its mover and SwipeChuck. It plays walk
 * or run while moving depending on the scared state, a random fling clip when thrown, an in-ground
 * clip on landing and swim in water. Direction changes rotate the visual child to face travel, and
 * Scare switches the sheep to running. Hits on the monster body are recorded in a flag.
 */
using UnityEngine;

namespace Goon {
	public class SheepAnimation : GoonBehaviour
	{
		public static class Clips
		{
			public const string flingUp = "Fling Up";
			public const string flingDown = "Fling Down";
			public const string grounded = "In Ground";
			public const string back = "On Back";
			public const string run = "Run";
			public const string swim = "Swim";
			public const string walk = "Walk";
		}

		[SerializeField] private Animation sheepAnim;
		[SerializeField] private Transform animTransform;
		[SerializeField] private ObjectMover mover;
		[SerializeField] private SwipeChuck swipe;

		private bool hitMonster;

		[SerializeField]
		private bool scared;
		private bool scaredNow;
		[SerializeField] private float runThreshold = 4;

        private void OnEnable()
        {
            mover.OnChangeDirection += OnChangeDirection;
            swipe.OnThrown += OnThrown;
            swipe.OnCollideWithGround += OnLanded;
            swipe.OnCollideWithMonsterBody += OnHitMonster;
            swipe.OnCollideWithWater += OnHitWater;

            // The scared state is reset from the serialized default on each enable, and the
            // movement clip is chosen straight away.
            scaredNow = scared;
            PlayLoco();
        }

        private void OnDisable()
        {
            mover.OnChangeDirection -= OnChangeDirection;
            swipe.OnThrown -= OnThrown;
            swipe.OnCollideWithGround -= OnLanded;
            swipe.OnCollideWithMonsterBody -= OnHitMonster;
            swipe.OnCollideWithWater -= OnHitWater;
        }

        private void OnChangeDirection(Vector3 direction) {
			// Uses the same yaw convention as PeopleAnimation: Atan2(x, z) in degrees, so +z faces
			// 0 and +x faces 90.
			float angle = Mathf.Atan2(direction.x, direction.z);
			angle *= Mathf.Rad2Deg;

			animTransform.rotation = Quaternion.AngleAxis(angle, Vector3.up);
		}

		private void PlayLoco() {
			if (scaredNow) {
				if (!sheepAnim.IsPlaying(Clips.run))
					sheepAnim.Play(Clips.run, PlayMode.StopSameLayer);
			}
			else {
				if (!sheepAnim.IsPlaying(Clips.walk))
					sheepAnim.Play(Clips.walk, PlayMode.StopSameLayer);
			}
		}//PlayLoco

		private void OnThrown() {
			// Range(0, 2) returns 0 or 1, giving each fling clip half the throws.
			int flingIndex = Random.Range(0, 2);
			if (flingIndex == 0)
				sheepAnim.Play(Clips.flingUp, PlayMode.StopSameLayer);
			else
				sheepAnim.Play(Clips.flingDown, PlayMode.StopSameLayer);
		}

		private void OnLanded() {
			this.StopAllCoroutines();
			sheepAnim.Play(Clips.grounded, PlayMode.StopSameLayer);
		}

		private void OnHitWater() {
			this.StopAllCoroutines();
			sheepAnim.Play(Clips.swim, PlayMode.StopSameLayer);
		}

		private void OnHitMonster() { hitMonster = true; }

		/// <summary>
		/// Called by SheepleMover when a scare begins; PlayLoco leaves an already playing run clip
		/// untouched.
		/// </summary>
		public void Scare() {
			scaredNow = true;
			PlayLoco();
		}//Scare
	}
}
