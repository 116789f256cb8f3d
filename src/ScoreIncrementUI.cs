/*
 * Counts a dfLabel up from zero to a ScoreKeeper score chosen by scoreType when IncrementScore is
 * called, over incrementTimeInSeconds of TimeManager's default time. It then writes the exact
 * score and invokes OnIncrementFinished.
 */
using UnityEngine;
using System.Collections;
using Goon;

namespace Goon
{
    /// <summary>
    /// On game end, rapidly increments up to the value for the score.
    /// </summary>
    public class ScoreIncrementUI : GoonBehaviour
    {
        #region Fields
        [SerializeField]
        private float incrementTimeInSeconds;
        [SerializeField]
        private ScoreKeeper.ScoreTypes scoreType;

        private dfLabel labelToIncrement;

        public System.Action OnIncrementFinished;
        #endregion

        #region MonoBehaviour Implementation
        private void Awake()
        {
            base.Awake();

            // The coroutine writes to this label every frame, so a dfLabel must sit on the same
            // GameObject.
            labelToIncrement = GetComponent<dfLabel>();
        }
        #endregion

        #region Methods
        public void IncrementScore()
        {
            StartCoroutine(IncrementScoreLoop());
        }

        private IEnumerator IncrementScoreLoop()
        {
            float timer = 0f;
            // Stays 0 if scoreType matches none of the three cases, so the label counts to zero.
            long destinationScore = 0;
            if (scoreType.Equals(ScoreKeeper.ScoreTypes.TIME))
            {
                destinationScore = ScoreKeeper.TimeScore;
            }
            else if (scoreType.Equals(ScoreKeeper.ScoreTypes.INGAME))
            {
                destinationScore = ScoreKeeper.InGameScore;
            }
            else if (scoreType.Equals(ScoreKeeper.ScoreTypes.FINAL))
            {
                destinationScore = ScoreKeeper.FinalScore;
            }

            while(timer < incrementTimeInSeconds)
            {
                // Floors the lerped value, so a score of 1000 over 2 seconds shows 250 at a timer
                // of 0.5.
                labelToIncrement.Text = Mathf.FloorToInt(Mathf.Lerp(0f, destinationScore, timer/incrementTimeInSeconds)).ToString();
                timer += TimeManager.DeltaTime(TimeManager.TimeResource.DEFAULT);
                yield return null;
            }

            // The loop exits before the ratio reaches 1, so the exact score is written here.
            labelToIncrement.Text = destinationScore.ToString();
            OnIncrementFinished();
        }
        #endregion
    }
}
