/*
 * Keeps a foreground piece in its normal form at start and after every game reset, and swaps in
 * the destroyed form when the mover reaches the target event.
 */
using UnityEngine;

namespace Goon
{
    public class DestroyForeground : MonoBehaviour
    {
        [SerializeField] MoverTargetEvent target;
        [SerializeField] GameObject normal;
        [SerializeField] GameObject destroyed;

        void Start()
        {
            // Setting both objects here makes the starting look independent of how they were saved
            // in the scene.
            Reset();
        }

        void OnEnable()
        {
            target.OnEventReached += Destroy;
            EventManager.Game.OnGameReset += Reset;
        }

        void OnDisable()
        {
            target.OnEventReached -= Destroy;
            EventManager.Game.OnGameReset -= Reset;
        }

        void Destroy()
        {
            normal.SetActive(false);
            destroyed.SetActive(true);
        }

        void Reset()
        {
            normal.SetActive(true);
            destroyed.SetActive(false);
        }
    }
}
