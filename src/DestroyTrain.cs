/*
 * Swaps a normal train for a broken one when the spawner enabler on the same object raises
 * OnEvent0, and restores the normal train at start and on every game reset.
 */
using UnityEngine;

namespace Goon
{
    public class DestroyTrain : GoonBehaviour
    {
        [SerializeField] GameObject normalTrain;
        [SerializeField] GameObject brokenTrain;
        GoonEventBehaviour enabler;

        protected override void Awake()
        {
            base.Awake();
            // Prefers SpawnerEnableOnNode and falls back to SpawnerEnableOnGameBegin. One of them
            // must be present, because OnEnable subscribes to the result without a check.
            enabler = GetComponent<SpawnerEnableOnNode>();
            if (enabler == null)
            {
                enabler = GetComponent<SpawnerEnableOnGameBegin>();
            }
        }

        void Start()
        {
            Reset();
        }

        void OnEnable()
        {
            enabler.OnEvent0 += Destroy;
            EventManager.Game.OnGameReset += Reset;
        }

        void OnDisable()
        {
            enabler.OnEvent0 -= Destroy;
            EventManager.Game.OnGameReset -= Reset;
        }

        void Destroy()
        {
            SetActiveSafe(normalTrain, false);
            SetActiveSafe(brokenTrain, true);
        }

        void Reset()
        {
            SetActiveSafe(normalTrain, true);
            SetActiveSafe(brokenTrain, false);
        }
    }
}
