using UnityEngine;
using System.Collections;

namespace Goon
{
    /// <summary>
    /// Applies screenshake when an event is fired
    /// </summary>
    public class MischiefMaker : GoonBehaviour
    {
        /// <summary>
        /// The actual offset is this range multiplied by shakeCount, so overlapping shakes make the
        /// shake stronger.
        /// </summary>
        [SerializeField] Vector3 shakeRange;     //the range of the shake

        bool shakeActive;
        int shakeCount;         //number of active screenshakes

        void OnEnable()
        {
            // The count is reset here because coroutines stop when the object is disabled, and
            // their decrements and the position restore would otherwise be lost.
            if (shakeCount > 0) transform.localPosition = new Vector3(0,0,0);
            shakeCount = 0;

            EventManager.Screen.OnScreenShake += ScreenShake;
        }

        void OnDisable()
        {
            EventManager.Screen.OnScreenShake -= ScreenShake;
        }

        void Update()
        {
            if (shakeCount > 0 && !TimeManager.IsPaused)
            {
                transform.localPosition = new Vector3(Random.Range(-shakeRange.x, shakeRange.x), Random.Range(-shakeRange.y, shakeRange.y), 0.0f) * shakeCount;
            }
        }

        void ScreenShake(float time)
        {
            StartCoroutine(ShakeForTime(time));
        }

        IEnumerator ShakeForTime(float time)
        {
            shakeCount++;
            // Because of >=, a shake time of zero still lasts at least one frame.
            while (time >= 0)
            {
                yield return null;
                time -= TimeManager.DeltaTime();
            }
            shakeCount--;

            // The position is restored only when the last overlapping shake ends. The count is
            // clamped at zero.
            if(shakeCount <= 0)
            {
                transform.localPosition = new Vector3(0,0,0);
                shakeCount = 0;
            }
        }
    }
}
