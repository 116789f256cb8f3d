/*
 * Drives the monster's Animator. It holds string constants for state names, trigger names and the
 * speed parameter, and an enum whose order gives layer indices. On enable it fires the emerge
 * trigger and checks each frame until the base layer reaches Walk, then raises the static
 * OnEmergenceFinished. On a loss or a win it subscribes a one-shot end handler and sets the stop
 * trigger and the lose or win trigger. It then waits until the base layer is in the Win or Lose
 * state and for that state's length, and raises OnEndFinished so the handler can call the finish
 * event. OpenMouth, CloseMouth and Roar are coroutines that set triggers and then wait, so callers
 * can yield on them.
 */
using UnityEngine;
using System;
using System.Collections;

namespace Goon
{
    public class MonsterAnimation : GoonBehaviour
    {

//=================================
//					Animation API
//=================================
        public static class States
        {
            public const string walk = "Walk";
            public const string open = "Mouth Open";
            public const string openIdle = "Mouth Open Idle";
            public const string close = "Mouth Close";
            public const string closeIdle = "Mouth Close Idle";
            public const string emerge = "Emerge";
            public const string stop = "Stop";
            public const string lose = "Lose";
            public const string win = "Win";
            public const string nothing = "Nothing";
        }

        public static class Triggers
        {
            public const string emerge = "Emerge";
            public const string open = "Open Mouth";
            public const string close = "Close Mouth";
            public const string stop = "Stop";
            public const string lose = "Lose";
            public const string win = "Win";
            public const string roar = "Roar";
        }

        public static class Floats
        {
            public const string speed = "Speed";
        }

        /// <summary>
        /// These values are cast to int as layer indices, so their order must match the Animator's
        /// layer order: Base 0, Head 1, Upper 2.
        /// </summary>
        public enum Layers
        {
            Base,
            Head,
            Upper
        }

        #region variables

        [SerializeField]
        float closeMouthClosedScalar;

        [InitComponent]
        Animator animator;
        [InitComponent]
        LerpAnimTime lerpTime;

        /// <summary>
        /// These are static and start as empty lambdas, so they can be invoked without a null
        /// check. All instances share them.
        /// </summary>
        public static Action OnEmergenceFinished = () => { };
        public static Action OnEndFinished = () => { };

        /// <summary>
        /// The setter converts a speed into the value stored in the Speed float, and the getter
        /// converts it back through the same LerpAnimTime component.
        /// </summary>
        public float WalkSpeed
        {
            get { return lerpTime.LengthToSpeed(animator.GetFloat(Floats.speed)); }
            set { animator.SetFloat(Floats.speed, lerpTime.SpeedToLength(value)); }
        }

        #endregion

        void OnEnable()
        {
            EventManager.Game.OnGameLost += OnGameLose;
            EventManager.Game.OnGameWon += OnGameWin;

            // The emerge trigger fires on every enable, so re-enabling the monster replays its
            // emergence.
            animator.SetTrigger(Triggers.emerge);

            StartCoroutine(FireEventAfterEmerge());
        }

        void OnDisable()
        {
            EventManager.Game.OnGameLost -= OnGameLose;
            EventManager.Game.OnGameWon -= OnGameWin;
            // The end coroutine stops with the object, so its handler is taken off here.
            OnEndFinished -= OnEndLose;
            OnEndFinished -= OnEndWin;
        }

        #region head animation

        public IEnumerator OpenMouth()
        {
            animator.SetTrigger(Triggers.open);
            AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo((int)Layers.Head);
            float t = 0.0f;
            // The wait is a fixed second of TimeManager time, whatever the clip length.
            while (t <= 1.0f)
            {
                yield return null;
                t += TimeManager.DeltaTime();
            }
        }

        public IEnumerator CloseMouth()
        {
            animator.SetTrigger(Triggers.close);
            AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo((int)Layers.Head);
            float length = state.length * closeMouthClosedScalar;
            float t = 0.0f;
            // The wait is a fixed 1.2 s of TimeManager time.
            while (t <= 1.0f + 0.2f)
            {
                yield return null;
                t += TimeManager.DeltaTime();
            }
        }

        public IEnumerator Roar()
        {
            // Stop and roar are set in the same frame, so the Animator sees both on its next
            // update.
            animator.SetTrigger(Triggers.stop);
            animator.SetTrigger(Triggers.roar);
            // The state info is read a frame after the trigger, once the Animator has taken it, so
            // the length is the roar's.
            yield return null;
            AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo((int)Layers.Upper);

            float t = 0.0f;
            // The wait is the length of whatever state the Upper layer is in one frame after the
            // triggers.
            while (t <= state.length)
            {
                yield return null;
                t += TimeManager.DeltaTime();
            }
        }

        #endregion

        IEnumerator FireEventAfterEmerge()
        {
            // The hash covers the full path, layer name plus state name, so the enum name must
            // match the Animator's base layer name.
            string name = Layers.Base.ToString() + "." + States.walk;
            int hash = Animator.StringToHash(name);
            
            // This is checked once per frame. If Walk is never reached, the event never fires and
            // the loop runs until the object is disabled.
            while (animator.GetCurrentAnimatorStateInfo((int)Layers.Base).nameHash != hash)
            {
                yield return null;
            }
            OnEmergenceFinished();
        }

        IEnumerator FireEventAfterEnd()
        {
            string winName = Layers.Base.ToString() + "." + States.win;
            int winHash = Animator.StringToHash(winName);

            string loseName = Layers.Base.ToString() + "." + States.lose;
            int loseHash = Animator.StringToHash(loseName);

            while (animator.GetCurrentAnimatorStateInfo((int)Layers.Base).nameHash != winHash && animator.GetCurrentAnimatorStateInfo((int)Layers.Base).nameHash != loseHash)
            {
                yield return null;
            }
            // The length is read on the first frame in the Win or Lose state and then counted down
            // with TimeManager time.
            float time = animator.GetCurrentAnimatorStateInfo((int)Layers.Base).length;
            while (time > 0)
            {
                yield return null;
                time -= TimeManager.DeltaTime();
            }
            OnEndFinished();
        }

        #region triggers

        void OnGameFinished()
        {
            animator.SetTrigger(Triggers.stop);
        }

        void OnGameLose()
        {
            // The handler is added before the wait starts and removes itself when it runs, so each
            // end raises OnFinishLose once.
            OnEndFinished += OnEndLose;
            OnGameFinished();
            animator.SetTrigger(Triggers.lose);
            StartCoroutine(FireEventAfterEnd());
        }
        void OnEndLose()
        {
            OnEndFinished -= OnEndLose;
            EventManager.Game.OnFinishLose();
        }

        void OnGameWin()
        {
            // This mirrors OnGameLose: a one-shot handler that raises OnFinishWin after the win
            // state's length.
            OnEndFinished += OnEndWin;
            OnGameFinished();
            animator.SetTrigger(Triggers.win);
            StartCoroutine(FireEventAfterEnd());
        }
        void OnEndWin()
        {
            OnEndFinished -= OnEndWin;
            EventManager.Game.OnFinishWin();
        }
        #endregion
    }
}
