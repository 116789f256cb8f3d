/*
 * Slides a top and a bottom wiper from their start targets to their end targets over
 * wiperTimeInSeconds. Each public Begin method starts the shared AnimateWipers coroutine and sets
 * its own flag. When the motion ends, the coroutine invokes the matching callback and clears every
 * flag. OnEnable puts both wipers back at their start points and subscribes to the game reset
 * event, which also clears the flags.
 */
using UnityEngine;
using System.Collections;
using Goon;

namespace Goon
{
    public class Wiper3DForCutscene : GoonBehaviour
    {
        #region Fields
        [SerializeField]
        private GameObject topWiper;
        [SerializeField]
        private GameObject bottomWiper;

        [SerializeField]
        private Transform topStartTarget;
        [SerializeField]
        private Transform topEndTarget;
        [SerializeField]
        private Transform bottomStartTarget;
        [SerializeField]
        private Transform bottomEndTarget;

        [SerializeField]
        private float wiperTimeInSeconds;

        public System.Action OnWiperFinishedRetry;
        public System.Action OnWiperFinishedMainMenu;
        public System.Action OnWiperFinishedNextLevel;
        public System.Action OnWiperFinishedContinue;

        /// <summary>
        /// Set by the Begin methods and read after the animation finishes to choose which callback
        /// to invoke.
        /// </summary>
        private bool isRetry = false;
        private bool isMainMenu = false;
        private bool isNextLevel = false;
        private bool isContinue = false;
        #endregion

        #region MonoBehaviour Implementation
        private void OnEnable()
        {
            EventManager.Game.OnGameReset += OnGameReset;

            // Snaps both wipers back to their start points on every enable, so a new run never
            // begins from the previous end position.
            topWiper.transform.position = topStartTarget.position;
            bottomWiper.transform.position = bottomStartTarget.position;
        }

        private void OnDisable()
        {
            EventManager.Game.OnGameReset -= OnGameReset;
        }

        private void OnGameReset()
        {
            isRetry = false;
            isMainMenu = false;
            isNextLevel = false;
            isContinue = false;
        }
        #endregion

        #region Methods
        public void BeginAnimatingWipersRetry()
        {
            // The flag is set after the coroutine starts; with a positive duration the coroutine
            // yields on its first loop pass, so the flag is in place before it is read.
            StartCoroutine(AnimateWipers());
            isRetry = true;
        }

        public void BeginAnimatingWipersMainMenu()
        {
            StartCoroutine(AnimateWipers());
            isMainMenu = true;
        }

        public void BeginAnimatingWipersNextLevel()
        {
            StartCoroutine(AnimateWipers());
            isNextLevel = true;
        }

        public void BeginAnimatingWipersContinue()
        {
            StartCoroutine(AnimateWipers());
            isContinue = true;
        }

        private IEnumerator AnimateWipers()
        {
            float timer = 0f;

            while(timer < wiperTimeInSeconds)
            {
                // Time is added before lerping, and Vector3.Lerp clamps t, so the last frame lands
                // on the end targets: 0.5 seconds with 0.2-second frames gives 0.4, 0.8, then 1.2
                // clamped to 1.
                timer += TimeManager.DeltaTime(TimeManager.TimeResource.DEFAULT);
                topWiper.transform.position = Vector3.Lerp(topStartTarget.position, topEndTarget.position, timer/wiperTimeInSeconds);
                bottomWiper.transform.position = Vector3.Lerp(bottomStartTarget.position, bottomEndTarget.position, timer / wiperTimeInSeconds);
                yield return null;
            }

            // The flags are checked in a fixed order, so if more than one is set, retry wins over
            // main menu, next level and continue.
            if(isRetry && OnWiperFinishedRetry != null)
            {
                OnWiperFinishedRetry();
            }
            else if(isMainMenu && OnWiperFinishedMainMenu != null)
            {
                OnWiperFinishedMainMenu();
            }
            else if(isNextLevel && OnWiperFinishedNextLevel != null)
            {
                OnWiperFinishedNextLevel();
            }
            else if(isContinue && OnWiperFinishedContinue != null)
            {
                OnWiperFinishedContinue();
            }
            else
            {
                Debug.LogError("Error in calling AnimateWipers - function complete but source not specified, or corresponding event is null.");
            }

            isRetry = false;
            isMainMenu = false;
            isNextLevel = false;
            isContinue = false;
        }
        #endregion
    }
}
