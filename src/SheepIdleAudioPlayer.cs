/*
 * Rolls for an idle bleat once per check interval. The chance comes from a curve keyed on
 * SheepCounter's count of enabled sheep. Rolling stops after a win and resumes when the game
 * resets.
 */
using UnityEngine;

namespace Goon {
	public class SheepIdleAudioPlayer : GoonBehaviour
	{
		[SerializeField] private float bleatCheckInterval;	// time between rolls for bleat
		[SerializeField] private AnimationCurve bleatProbabilityCurve;	// determines probability to bleat, depends on number of sheep in play

		private float timer;
		private bool playing = true;

		private void Awake () { timer = 0f; }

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

        private void Update()
		{
			if (playing) {
				timer += TimeManager.DeltaTime(0);

				// With interval 2 and a curve value of 0.3 at 10 sheep, a bleat has about a 30%
				// chance every two seconds. The timer resets whether or not a sound plays.
				if (timer > bleatCheckInterval) {
					if (Random.Range(0f, 1f) < bleatProbabilityCurve.Evaluate(SheepCounter.sheepInPlay))
						SFXManager.PlaySound(SFXManager.SFX.SHEEP_IDLE);

					timer = 0f;
				}//if
			}//if
		}

        private void OnWin() { playing = false; }
        private void OnReset() { playing = true; }
	}
}
