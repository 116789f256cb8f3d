using UnityEngine;

namespace Goon {
	public class PeopleIdleAudioPlayer : GoonBehaviour
	{
		[SerializeField] private float femaleScreamCheckInterval = 0;	// time between rolls for female scream
		[SerializeField] private AnimationCurve femaleScreamProbabilityCurve;	// determines probablility of screaming per second, depends on number of female people
		[SerializeField] private float maleScreamCheckInterval = 0;		// time between rolls for male scream
		[SerializeField] private AnimationCurve maleScreamProbabilityCurve;	// determines probability of screaming per second, depends on number of male people
		private float femaleTimer, maleTimer;
		private bool playing = true;

		private void Awake() {
			femaleTimer = 0f;
			maleTimer = 0f;
		}

        private void OnEnable()
        {
            EventManager.Game.OnFinishWin += OnWin;
            EventManager.Game.OnGameReset += OnReset;
        }

        private void OnDisable()
        {
            EventManager.Game.OnFinishWin -= OnWin;
            EventManager.Game.OnGameReset -= OnReset;
        }

        private void Update () {
			if (!playing) return;

			// Both timers advance on controller 0, and only while playing.
			femaleTimer += TimeManager.DeltaTime(0);
			maleTimer += TimeManager.DeltaTime(0);

			if (femaleTimer > femaleScreamCheckInterval) {
				// One roll per interval. The curve gives that roll's chance, read at the current
				// femaleCount.
				if (Random.Range(0f, 1f) < femaleScreamProbabilityCurve.Evaluate(PeopleCounter.femaleCount))
					SFXManager.PlaySound(SFXManager.SFX.PERSON_IDLEF);

				// Overshoot is dropped on reset. An interval of 0 rolls every frame that has a
				// positive delta.
				femaleTimer = 0f;
			}//if

			if (maleTimer > maleScreamCheckInterval) {
				if (Random.Range(0f, 1f) < maleScreamProbabilityCurve.Evaluate(PeopleCounter.maleCount))
					SFXManager.PlaySound(SFXManager.SFX.PERSON_IDLEM);

				maleTimer = 0f;
			}//if
		}//Update

        /// <summary>
        /// Silent from win finish until the next game reset.
        /// </summary>
        private void OnWin() { playing = false; }
		private void OnReset() { playing = true; }
	}
}
