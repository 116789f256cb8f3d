/*
 * When the static active flag is on, pulls each person or sheep that enters this trigger and is
 * not already eaten into eatPoint. The pull lasts eatDuration and speeds up as it goes. The object
 * is then removed from the prefab pool, and the matching fed counter and swallow sound follow.
 */
using UnityEngine;
using System.Collections;

namespace Goon
{    
    [AddComponentMenu("Goon/EatPeopleAndSheep")]
    public class EatPeopleAndSheep : MonoBehaviour
    {
        /// <summary>
        /// Static, so one flag switches eating on or off for every instance at once.
        /// </summary>
        public static bool active = false;

        [SerializeField] float eatDuration = 1.0f;
        [SerializeField] Transform eatPoint;
        public bool viewActive;

        void OnTriggerEnter(Collider other)
        {
            if (active)
            {
                // People and sheep must carry SwipeChuck, because its eaten flag is read without a
                // null check.
                if (other.gameObject.layer == LayerInfo.people && !other.gameObject.GetComponent<SwipeChuck>().eaten)
                {
                    StartCoroutine(Eat(other.gameObject, true));
                }
                else if(other.gameObject.layer == LayerInfo.sheep && !other.gameObject.GetComponent<SwipeChuck>().eaten)
                {
                    StartCoroutine(Eat(other.gameObject, false));
                }
            }
        }

        IEnumerator Eat(GameObject obj, bool isPerson)
        {
            // The object is marked before the first yield, so a second trigger entry during the
            // pull cannot start another Eat for it.
            obj.GetComponent<SwipeChuck>().eaten = true;
            var initPosition = obj.transform.position;
            float t = 0;
            while (t < eatDuration)
            {
                var percent = t / eatDuration;
                // Squaring gives a slow start and a fast finish: halfway through the time, the
                // object has covered 0.25 of the distance.
                percent = GoonMathf.Sqr(percent);
                // eatPoint is read each frame, so the pull follows the point if it moves.
                obj.transform.position = Vector3.Lerp(initPosition, eatPoint.position, percent);
                yield return null;
                t += TimeManager.DeltaTime();
            }

            // The loop ends before percent reaches 1, so the object is snapped onto the point
            // here.
            obj.transform.position = eatPoint.position;
            yield return null;
            ObjectReferences.PrefabPool.Remove(obj);
            if (isPerson)
            {
                GameManager.PeopleFed++;
                SFXManager.PlaySound(SFXManager.SFX.MONSTER_SWALLOWPERSON);
            }
            else
            {
                GameManager.SheepFed++;
                SFXManager.PlaySound(SFXManager.SFX.MONSTER_SWALLOWSHEEP);
            }
        }
    }
}
