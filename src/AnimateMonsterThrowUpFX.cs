/*
 * Starts every particle system in the serialized list when PlayThrowUpFX is called.
 */
using UnityEngine;

namespace Goon
{
    public class AnimateMonsterThrowUpFX : GoonBehaviour
    {
        [SerializeField] ParticleSystem[] throwUpFX;

        public void PlayThrowUpFX()
        {
            foreach(ParticleSystem ps in throwUpFX)
            {
                ps.Play();
            }
        }
    }
}
