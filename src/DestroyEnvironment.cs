/*
 * Wrecks a piece of scenery when a mover reaches its target event, and restores it on game reset.
 * The wreck starts at once with a building-fall sound, a screen shake and particles. After
 * timeBeforeSwap seconds it hides the normal scenery, shows the broken scenery, drops one object
 * by 4 units and moves every collected renderer onto its set's broken material. Start records the
 * dropped object's height before the first Reset, so every later reset can put it back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Goon
{
    public class DestroyEnvironment : GoonBehaviour
    {
        /// <summary>
        /// Pairs a group of objects with a normal and a broken material. The renderer list is built
        /// at runtime rather than in the inspector.
        /// </summary>
        [System.Serializable]
        public class MaterialSwapSet
        {
            public GameObject[] materialSwitchObjects;
            [UnityEngine.HideInInspector] public List<Renderer> materialSwitchRenderers;
            public Material normalMaterial;
            public Material brokenMaterial;
        }

        /// <summary>
        /// Shake length in seconds passed to the screen shake, independent of timeBeforeSwap.
        /// </summary>
        private const float shakeDuration = 1.0f;
        private static readonly Vector3 translateDownVector = new Vector3(0.0f, -4.0f, 0.0f);

        [SerializeField] float timeBeforeSwap;
        [SerializeField] GameObject normalSceneryObject;
        [SerializeField] GameObject brokenSceneryObject;
        [SerializeField] GameObject particleObject;
        [SerializeField] GameObject translateDownObject;
        float originalY;
        [SerializeField] MaterialSwapSet[] materialSwapSets;

        [SerializeField] MoverTargetEvent triggerTarget;

        protected override void Awake()
        {
            base.Awake();
            // Gathers renderers from each object and all its children into one list per set, so
            // the swaps below can skip hierarchy searches.
            foreach (MaterialSwapSet mss in materialSwapSets)
            {
                mss.materialSwitchRenderers = new List<Renderer>();
                foreach (GameObject go in mss.materialSwitchObjects)
                {
                    mss.materialSwitchRenderers.AddRange(go.GetComponentsInChildren<Renderer>());
                }
            }
        }

        void OnEnable()
        {
            EventManager.Game.OnGameReset += Reset;
            triggerTarget.OnEventReached += DestroyWhenReached;
        }

        void OnDisable()
        {
            EventManager.Game.OnGameReset -= Reset;
            triggerTarget.OnEventReached -= DestroyWhenReached;
        }

        void Start()
        {
            originalY = translateDownObject.transform.position.y;
            Reset();
        }

        void DestroyWhenReached()
        {
            StartCoroutine(DestroyWhenReachedCoroutine());
        }

        IEnumerator DestroyWhenReachedCoroutine()
        {
            float duration = SFXManager.PlaySoundAndReturnDuration(SFXManager.SFX.ENVIRONMENT_BUILDINGFALL);
            EventManager.Screen.OnScreenShake(shakeDuration);
            SetActiveSafe(particleObject, true);

            //wait before doing anything 
            float t = 0;
            // The wait counts TimeManager time frame by frame, so with timeBeforeSwap at 0.5 the
            // swap happens on the first frame where the summed deltas reach 0.5.
            while(t < timeBeforeSwap)
            {
                yield return null;
                t += TimeManager.DeltaTime();
            }

            SetActiveSafe(normalSceneryObject, false);
            SetActiveSafe(brokenSceneryObject, true);

            // Translate moves along the object's local axes by default, so a rotated object drops
            // along its own down direction.
            translateDownObject.transform.Translate(translateDownVector);

            foreach(MaterialSwapSet mss in materialSwapSets)
            {
                foreach(Renderer r in mss.materialSwitchRenderers)
                {
                    // sharedMaterial replaces the renderer's material reference without creating a
                    // per-renderer copy.
                    r.sharedMaterial = mss.brokenMaterial;
                }
            }
        }

        void Reset()
        {
            // Stops a wreck that is still waiting, so its swap cannot land after the scene has
            // been restored.
            StopAllCoroutines();
            SetActiveSafe(normalSceneryObject, true);
            SetActiveSafe(brokenSceneryObject, false);
            SetActiveSafe(particleObject, false);
            translateDownObject.transform.SetYPos(originalY);
            foreach(MaterialSwapSet mss in materialSwapSets)
            {
                foreach(Renderer r in mss.materialSwitchRenderers)
                {
                    r.sharedMaterial = mss.normalMaterial;
                }
            }
        }

    }
}
