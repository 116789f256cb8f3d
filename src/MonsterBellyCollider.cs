/*
 * Grows the belly's sphere collider and moves it in step with sheep eaten. The radius runs from
 * bellyMinSize to bellyMaxSize, and the local position from startPosition to endPosition, in
 * proportion to the sheep fed out of those required. Both reset to the start values on enable.
 */
using UnityEngine;

namespace Goon
{
    public class MonsterBellyCollider : GoonBehaviour
    {
        [InitComponent] SphereCollider bellyCollider;

        [SerializeField] float bellyMinSize = 10.5f;
        [SerializeField] float bellyMaxSize = 12.5f;
        [SerializeField] Vector3 startPosition = Vector3.zero;
        [SerializeField] Vector3 endPosition = Vector3.zero;

        void OnEnable()
        {
            bellyCollider.radius = bellyMinSize;
            transform.localPosition = startPosition;
            EventManager.Game.OnSheepEaten += AdjustCollider;
        }

        void OnDisable()
        {
            EventManager.Game.OnSheepEaten -= AdjustCollider;
        }

        void AdjustCollider()
        {
            float percentFull = (float)GameManager.SheepFed / GameManager.SheepRequiredForVictory;
            // Mathf.Lerp and Vector3.Lerp clamp the fraction to 0..1. With the defaults, 5 of 10
            // sheep gives a radius of 11.5.
            bellyCollider.radius = Mathf.Lerp(bellyMinSize, bellyMaxSize, percentFull);
            transform.localPosition = Vector3.Lerp(startPosition, endPosition, percentFull);
        }
    }
}
