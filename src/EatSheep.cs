/*
 * A trigger that counts each sheep-layer object entering it as fed and destroys that object
 * outright.
 */
using UnityEngine;

namespace Goon
{
    [AddComponentMenu("Goon/EatSheep")]
    public class EatSheep : GoonBehaviour
    {
        void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.layer == LayerInfo.sheep)
            {
                GameManager.SheepFed++;
                Object.Destroy(other.gameObject);
            }
        }
    }
}
