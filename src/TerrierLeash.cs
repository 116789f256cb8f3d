/*
 * Spins this transform by rotation, scaled by frame time, each frame while rotating stays true.
 */
using UnityEngine;

namespace Goon
{
	public class TerrierLeash : MonoBehaviour {
		
		[SerializeField]
		private Vector3 rotation = Vector3.zero;
		public bool rotating = true;
	
		void Update() {
			if (rotating) {
				transform.Rotate(rotation*TimeManager.DeltaTime());
			}
		}
	}
}
