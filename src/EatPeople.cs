/*
 * A trigger that counts each person-layer object entering it as fed and destroys that object
 * outright.
 */
using UnityEngine;

namespace Goon
{
    [AddComponentMenu("Goon/EatPeople")]
    public class EatPeople : MonoBehaviour
    {
        void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.layer == LayerInfo.people)
            {
                GameManager.PeopleFed++;
                Object.Destroy(other.gameObject);
            }
        }
    }
}
