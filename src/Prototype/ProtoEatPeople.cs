using UnityEngine;

namespace Goon.Prototype
{
	/// <summary>
	/// Counts and removes anything on the people layer that enters this trigger.
	/// </summary>
	[AddComponentMenu("Goon/Prototype/ProtoEatPeople")]
	public class ProtoEatPeople : MonoBehaviour
	{
		private void OnTriggerEnter(Collider other)
		{
			if (other.gameObject.layer == LayerInfo.people)
			{
				ObjectReferences.PrototypeGameManager.AddPeople(1);
				GameObject.Destroy(other.gameObject);
			}
		}
	}
}
