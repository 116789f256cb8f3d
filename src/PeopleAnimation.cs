/*
 * Drives a person's legacy Animation clips from movement and throw events: walk or run depending
 * on whether the person is scared, a fling when thrown, run on landing and swim in water. Shock
 * plays a shocked clip and then a run. The mover's direction events turn the visual child
 * transform to face travel. SheepleMover runs Shock as a coroutine when the person gets scared.
 */
using System.Collections;
using UnityEngine;

namespace Goon {
	public class PeopleAnimation : GoonBehaviour
	{
		[SerializeField] private Animation peopleAnim;
		[SerializeField] private Transform animTransform;
		[SerializeField] private ObjectMover mover;
		[SerializeField] private SwipeChuck swipe;
		[SerializeField] private bool scared;
		private bool scaredNow;
		[SerializeField] private float runThreshold = 4;

		public static class Clips
		{
			public const string fling1 = "Fling1";
			public const string fling2 = "Fling2";
			public const string run = "Run";
			public const string shocked = "Shocked";
			public const string swim = "Swim";
			public const string walk = "Walk";
        }

        private void OnEnable()
        {
			// The scared state resets to the serialized default on each enable, so a reused object
			// starts calm unless scared is set.
			scaredNow = scared;
            mover.OnChangeDirection += OnChangeDirection;
            mover.OnSpeedChanged += OnSpeedChanged;
            swipe.OnThrown += OnThrown;
            swipe.OnCollideWithGround += OnLanded;
			swipe.OnCollideWithWater += OnHitWater;
            RunOrWalk();
        }

        private void OnDisable()
        {
            mover.OnChangeDirection -= OnChangeDirection;
            mover.OnSpeedChanged -= OnSpeedChanged;
            swipe.OnThrown -= OnThrown;
            swipe.OnCollideWithGround -= OnLanded;
            swipe.OnCollideWithWater -= OnHitWater;
        }

        private void OnChangeDirection(Vector3 direction) {
			// Atan2(x, z) gives the yaw from +z toward +x; direction (1,0,0) yields 90 degrees.
			float angle = Mathf.Atan2(direction.x, direction.z);
			angle *= Mathf.Rad2Deg;

			animTransform.rotation = Quaternion.AngleAxis(angle, Vector3.up);
		}//OnChangeDirection

        private void OnSpeedChanged(float old, float speed) { RunOrWalk(); }

		private void RunOrWalk() {
			if (scaredNow) {
				// Starts a clip only if it is not already playing, so repeated speed-change events
				// do not rewind the loop.
				if (!peopleAnim.IsPlaying(Clips.run))
					peopleAnim.Play(Clips.run, PlayMode.StopSameLayer);
			}//if
			else {
				if (!peopleAnim.IsPlaying(Clips.walk))
					peopleAnim.Play(Clips.walk, PlayMode.StopSameLayer);
			}//else
		}//RunOrWalk

		private void OnThrown() {
			// The integer Range excludes 2, so each fling clip has even odds.
			int flingIndex = Random.Range(0, 2);
			if (flingIndex == 0)
				peopleAnim.Play(Clips.fling1, PlayMode.StopSameLayer);
			else
				peopleAnim.Play(Clips.fling2, PlayMode.StopSameLayer);
		}//OnThrown

		private void OnLanded() {
			this.StopAllCoroutines();

			peopleAnim.Play(Clips.run, PlayMode.StopSameLayer);
		}//OnLanded

		private void OnHitWater() {
			this.StopAllCoroutines();

			peopleAnim.Play(Clips.swim, PlayMode.StopSameLayer);
		}//OnHitWater

		public IEnumerator Shock() {
			scaredNow = true;

			animTransform.rotation = Quaternion.AngleAxis(-90f, Vector3.up);
			peopleAnim.Play(Clips.shocked, PlayMode.StopSameLayer);
			// Holds for the shocked clip's length before switching to run; a caller yielding on
			// this coroutine waits the same span.
			yield return new WaitForSeconds(peopleAnim[Clips.shocked].length);
			peopleAnim.Play(Clips.run, PlayMode.StopSameLayer);
		}
	}
}
