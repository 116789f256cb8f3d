using UnityEngine;

namespace Goon.Prototype
{
	/// <summary>
	/// Counts and removes anything on layer 10 that enters this trigger.
	/// </summary>
	[AddComponentMenu("Goon/Prototype/ProtoEatPeople")]
	public class ProtoEatPeople : MonoBehaviour
	{
		private void OnTriggerEnter(Collider other)
		{
			if (other.gameObject.layer == 10)	// Checks for gameObject's "People" layer
			{
				ObjectReferences.PrototypeGameManager.AddPeople(1);
				GameObject.Destroy(other.gameObject);
			}
		}
	}
}
