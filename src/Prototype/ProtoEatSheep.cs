using UnityEngine;

namespace Goon.Prototype
{
	/// <summary>
	/// Counts and removes anything on layer 9 that enters this trigger, which feeds the monster.
	/// </summary>
	[AddComponentMenu("Goon/Prototype/ProtoEatSheep")]
	public class ProtoEatSheep : GoonBehaviour
	{
		private void OnTriggerEnter(Collider other)
		{
			if (other.gameObject.layer == 9)	// Checks for gameObject's "Sheep" layer
			{
				ObjectReferences.PrototypeGameManager.AddSheep(1);
				GameObject.Destroy(other.gameObject);
			}
		}
	}
}
