/*
 * A trigger volume that snaps to the monster every LateUpdate and kills the people, sheep and spit
 * that enter it. Each kill plays a death sound, starts death particles and returns the object to
 * the prefab pool. For sheep and spit it first checks whether the object was thrown, and if so it
 * resets the combo.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Goon
{
    public class CrushPeopleAndSheep : GoonBehaviour
    {
        [SerializeField] Transform monster;

        void OnTriggerEnter(Collider other)
        {
            if (other.gameObject.layer == LayerInfo.people)
            {
                SFXManager.PlaySound(SFXManager.SFX.PERSON_DEATH);
                Crush(other.gameObject);
            }
            else if (other.gameObject.layer == LayerInfo.sheep || other.gameObject.layer == LayerInfo.spit)
            {
                SFXManager.PlaySound(SFXManager.SFX.SHEEP_DEATH);
                TestForComboBreak(other.gameObject);
                Crush(other.gameObject);
            }
        }

        void Crush(GameObject go)
        {
            SheepleParticles sp = go.GetComponent<SheepleParticles>();
            // Every object on these layers must carry SheepleParticles, because the result is used
            // without a null check.
            sp.PlayDeathFx();
            ObjectReferences.PrefabPool.Remove(go);
        }

        void TestForComboBreak(GameObject go)
        {
            //if the sheep was thrown and not grabbed, reset the combo
            SwipeChuck chuck = go.GetComponent<SwipeChuck>();
            // Objects without SwipeChuck pass this check and leave the combo untouched.
            if (chuck != null && chuck.IsThrown)
            {
                ComboTracker.ResetComboCounter();
            }
        }

        void LateUpdate()
        {
            // Copying the position in LateUpdate picks up where the monster ended this frame's
            // Update calls.
            transform.position = monster.position;
        }
    }
}
