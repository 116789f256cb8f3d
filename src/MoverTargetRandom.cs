/*
 * Returns a random point within range of the anchor, or of this object's position when no anchor
 * is set.
 */
using UnityEngine;

namespace Goon
{
	[AddComponentMenu("Goon/Objects/MoverTargetRandom")]
	public class MoverTargetRandom : MoverTargetGenerator {
		
		[SerializeField]
		private bool generateY;
		
		[SerializeField]
		private float range = 1f;
		
		public Transform anchor;
		
		public override Vector3? Next() {
			// X and z each vary from -range to range; y stays 0 unless generateY is set.
			var gY = generateY ? Generate() : 0f;
			var direction = new Vector3(Generate(), gY, Generate());
			
			if (anchor == null) {
				return transform.position + direction;
			} else {
				return anchor.position + direction;
			}
		}
		
		private float Generate() {
			return Random.Range(-range,range);
		}
		
	}
}
