using UnityEngine;

namespace Goon.Prototype
{
	/// <summary>
	/// Counts and removes anything on the sheep layer that enters this trigger, which feeds the
	/// monster.
	/// </summary>
	[AddComponentMenu("Goon/Prototype/ProtoEatSheep")]
	public class ProtoEatSheep : GoonBehaviour
	{
		private void OnTriggerEnter(Collider other)
		{
			if (other.gameObject.layer == LayerInfo.sheep)
			{
				ObjectReferences.PrototypeGameManager.AddSheep(1);
				GameObject.Destroy(other.gameObject);
			}
		}
	}
}
