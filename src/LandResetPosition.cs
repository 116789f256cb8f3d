/*
 * Records the object's height when thrown. On a ground hit it snaps back to that height and turns
 * to a random yaw between 0 and 360 degrees.
 */
using UnityEngine;

namespace Goon {
	public class LandResetPosition : GoonBehaviour
	{
        [InitComponent]
                private SwipeChuck swipe;

		private float yValue;

        private void OnEnable()
		{
			swipe.OnThrown += OnThrown;
			swipe.OnCollideWithGround += OnHitGround;
		}

		private void OnDisable()
		{
			swipe.OnThrown -= OnThrown;
			swipe.OnCollideWithGround -= OnHitGround;
		}

        private void OnThrown() { yValue = transform.position.y; }

		private void OnHitGround()
		{
            transform.SetYPos(yValue);

			float r = Random.Range(0.0f, 360.0f);
			transform.rotation = Quaternion.AngleAxis(r, Vector3.up);
		}
	}
}
