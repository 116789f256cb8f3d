// Own class of the game: shows a unit's death effect, taken from the prefab pool.
using UnityEngine;

namespace Goon
{
	public class SheepleParticles : GoonBehaviour
	{
		/// <summary>
		/// A ParticleObject prefab; it plays on activation and returns itself to the pool.
		/// </summary>
		[SerializeField] GameObject deathFx;

		public void PlayDeathFx()
		{
			ObjectReferences.PrefabPool.Add(deathFx, transform.position);
		}
	}
}
