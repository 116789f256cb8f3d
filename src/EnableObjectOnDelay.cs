/*
 * Activates objectToEnable after secondsToWait of scaled time, then invokes
 * OnEnableCountdownComplete. The countdown starts automatically on each enable when
 * enableWhenThisEnabled is set, and otherwise only through BeginEnableCountdown.
 */
using UnityEngine;
using System.Collections;
using Goon;

namespace Goon
{
    /// <summary>
    /// Enables the object referenced here on timed delay by this time in seconds.
    /// </summary>
    public class EnableObjectOnDelay : GoonBehaviour
    {
        #region Fields
        [SerializeField]
        private bool enableWhenThisEnabled;
        [SerializeField]
        private GameObject objectToEnable;
        [SerializeField]
        private float secondsToWait;

        public System.Action OnEnableCountdownComplete;
        #endregion

        #region MonoBehaviour Implementation
        /// <summary>
        /// Runs on every activation, so in automatic mode each enable starts a fresh countdown.
        /// </summary>
        private void OnEnable()
        {
            if (enableWhenThisEnabled)
            {
                StartCoroutine(EnableOnDelay());
            }
        }
        #endregion

        #region Methods
        public void BeginEnableCountdown()
        {
            // Ignored in automatic mode, so a manual call doesn't start a second countdown.
            if (enableWhenThisEnabled == false)
            {
                StartCoroutine(EnableOnDelay());
            }
        }

        private IEnumerator EnableOnDelay()
        {
            yield return new WaitForSeconds(secondsToWait);

            objectToEnable.SetActive(true);

            // Skipped when no listener is attached.
            if (OnEnableCountdownComplete != null)
            {
                OnEnableCountdownComplete();
            }
        }
        #endregion
    }
}
