/*
 * Fattens the monster's belly through two blend shapes as sheep are eaten. On enable both weights
 * are set to their curve values at 0. Each sheep-eaten event restarts a blend that runs over
 * lerpTime. It goes from the current weights to the curve values at the fraction of sheep fed out
 * of those required, so eats that arrive in quick succession continue smoothly from where the last
 * blend stopped.
 */
using System.Collections;
using UnityEngine;

namespace Goon
{
    public class MonsterBelly : GoonBehaviour
    {
        const int SKINNY_INDEX = 0;
        const int FAT_INDEX = 1;

        [InitComponent]
        SkinnedMeshRenderer skinned;

        [SerializeField]
        AnimationCurve skinny;
        [SerializeField]
        AnimationCurve fat;

        [SerializeField]
        float lerpTime = 1.0f;
        [SerializeField]
        float curveScale = 100.0f;

        void OnEnable()
        {
            skinned.SetBlendShapeWeight(SKINNY_INDEX, skinny.Evaluate(0) * curveScale);
            skinned.SetBlendShapeWeight(FAT_INDEX, fat.Evaluate(0) * curveScale);

            EventManager.Game.OnSheepEaten += BeginLerp;
        }

        void OnDisable()
        {
            EventManager.Game.OnSheepEaten -= BeginLerp;
        }
    
        void BeginLerp()
        {
            // Stopping the running blend first leaves the weights partway, and the new blend picks
            // up from there.
            StopAllCoroutines();
            StartCoroutine(LerpBlendShape());
        }

        IEnumerator LerpBlendShape()
        {
            // The blend starts from the live weights, not from the curve start, so no jump occurs
            // when a blend is interrupted.
            float startSkinny = skinned.GetBlendShapeWeight(SKINNY_INDEX);
            float startFat = skinned.GetBlendShapeWeight(FAT_INDEX);

            // The float cast avoids integer division: 3 of 10 sheep gives 0.3, where integer
            // division would give 0.
            float percentFull = (float)GameManager.SheepFed / GameManager.SheepRequiredForVictory;

            float endSkinny = skinny.Evaluate(percentFull) * curveScale;
            float endFat = fat.Evaluate(percentFull) * curveScale;

            float t = 0;
            while (t < lerpTime)
            {
                float percentT = t / lerpTime;

                skinned.SetBlendShapeWeight(SKINNY_INDEX, Mathf.Lerp(startSkinny, endSkinny, percentT));
                skinned.SetBlendShapeWeight(FAT_INDEX, Mathf.Lerp(startFat, endFat, percentT));

                yield return null;
                t += TimeManager.DeltaTime();
            }

            // The loop can exit before percentT reaches 1, so the end weights are set exactly
            // here.
            skinned.SetBlendShapeWeight(SKINNY_INDEX, endSkinny);
            skinned.SetBlendShapeWeight(FAT_INDEX, endFat);
        }
    }
}
