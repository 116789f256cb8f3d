/*
 * Plays the monster's fat-fall and throw-up sequence and reshapes its body with two blend shapes.
 * On enable it starts the fall clip with its idle queued behind it, sets both blend shapes to
 * their curve values at 0, plays two audio cues and starts a timer for OnFallAnimationFinished.
 * AnimateThrowUp then plays the throw-up clip with idle queued after it. Over that clip's scaled
 * length it moves both blend shapes from their curve values at 0 to their values at 1, and it
 * raises OnThrowUpAnimationFinished when the clip ends.
 */
using UnityEngine;
using System.Collections;

namespace Goon
{
    public class AnimateMonsterThrowUp : GoonBehaviour
    {
        const int SKINNY_INDEX = 0;
        const int FAT_INDEX = 1;

        [SerializeField] SkinnedMeshRenderer skinnedRenderer;
        [SerializeField] AnimationCurve skinny;
        [SerializeField] AnimationCurve fat;

        [SerializeField] float curveScale = 100.0f;
        [SerializeField] float animationSpeed = 1.1f;

        [SerializeField] WinGameAudio audioScript;

        public System.Action OnFallAnimationFinished;
        public System.Action OnThrowUpAnimationFinished;

        protected override void Awake()
        {
            base.Awake();
            // Each of the four named clips must exist here, because the indexer result is used
            // directly. Every timer below divides a clip length by the same speed.
            animation["Fat Fall"].speed = animationSpeed;
            animation["Fat Fall Idle"].speed = animationSpeed;
            animation["Idle"].speed = animationSpeed;
            animation["Throw Up"].speed = animationSpeed;
        }

        void OnEnable()
        {
            animation.Play("Fat Fall");
            animation.PlayQueued("Fat Fall Idle");
            skinnedRenderer.SetBlendShapeWeight(SKINNY_INDEX, skinny.Evaluate(0) * curveScale);
            skinnedRenderer.SetBlendShapeWeight(FAT_INDEX, fat.Evaluate(0) * curveScale);
            StartCoroutine(FatFallTimer());
            audioScript.PlayMonsterFatBounceAudio();
            audioScript.PlayMonsterFatIdleAudio();
        }

        public void AnimateThrowUp()
        {
            animation.Play("Throw Up");
            animation.PlayQueued("Idle");
            BeginLerp();
            StartCoroutine(ThrowUpTimer());
        }

        IEnumerator FatFallTimer()
        {
            // A 2.2 s clip at speed 1.1 plays in 2.2 / 1.1 = 2 s, so the callback fires as the
            // scaled clip ends.
            yield return new WaitForSeconds(animation["Fat Fall"].length/animationSpeed);
            if (OnFallAnimationFinished != null)
            {
                OnFallAnimationFinished();
            }
        }

        IEnumerator ThrowUpTimer()
        {
            yield return new WaitForSeconds(animation["Throw Up"].length/animationSpeed);
            if(OnThrowUpAnimationFinished != null)
            {
                OnThrowUpAnimationFinished();
            }
        }

        void BeginLerp()
        {
            // This also cancels a FatFallTimer that is still waiting, so OnFallAnimationFinished
            // does not fire if the throw-up starts first. The ThrowUpTimer started after this call
            // is unaffected.
            StopAllCoroutines();
            StartCoroutine(LerpBlendShape());
        }

        IEnumerator LerpBlendShape()
        {
            float startSkinny = skinny.Evaluate(0) * curveScale;
            float startFat = fat.Evaluate(0) * curveScale;

            float endSkinny = skinny.Evaluate(1) * curveScale;
            float endFat = fat.Evaluate(1) * curveScale;

            float t = 0;
            // With a 2 s clip at speed 1.1, the loop runs for about 1.82 s, and at t = 0.91 the
            // weights sit halfway.
            while (t < animation["Throw Up"].length / animationSpeed)
            {
                float percentT = t / (animation["Throw Up"].length / animationSpeed);

                skinnedRenderer.SetBlendShapeWeight(SKINNY_INDEX, Mathf.Lerp(startSkinny, endSkinny, percentT));
                skinnedRenderer.SetBlendShapeWeight(FAT_INDEX, Mathf.Lerp(startFat, endFat, percentT));

                yield return null;
                t += TimeManager.DeltaTime();
            }

            // The loop can exit before percentT reaches 1, so the end weights are set exactly
            // here.
            skinnedRenderer.SetBlendShapeWeight(SKINNY_INDEX, endSkinny);
            skinnedRenderer.SetBlendShapeWeight(FAT_INDEX, endFat);
        }
    }
}
