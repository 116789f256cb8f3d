/*
 * Keeps this object's x equal to the target's x, leaving its own y and z, once at start and then
 * after every frame's updates.
 */
using UnityEngine;

namespace Goon.Prototype
{
	[AddComponentMenu("Goon/Prototype/FollowObjectX")]
	public class FollowObjectX : MonoBehaviour
	{
		[SerializeField] private Transform target;

		private void Start()
		{
			SetPosition();
		}

		private void LateUpdate()
		{
			SetPosition();
		}

		private void SetPosition()
		{
			this.transform.position = new Vector3(target.position.x, this.transform.position.y, this.transform.position.z);
		}
	}
}
