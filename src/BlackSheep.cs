/*
 * Makes a thrown black sheep fly back like a boomerang. When its SwipeChuck reports a throw, a
 * coroutine reverses the x velocity with steady acceleration and sets a z velocity aimed at a
 * point offset from the monster head. It then brings x up to the mirrored launch speed. Any hit on
 * the monster body, ground or water stops all coroutines and ends the flight. Velocity is read
 * back from the shared rigidbody each frame rather than cached.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Goon {
	public class BlackSheep : GoonBehaviour
	{
		[SerializeField] private Vector3 headOffset = new Vector3(-4, 0, 0);
		[SerializeField] private float acceleration = 1;

        [InitComponent]
		private SwipeChuck swipe;

        private void OnEnable()
        {
            swipe.OnThrown += Boomerang;
            swipe.OnCollideWithMonsterBody += StopBoomerang;
            swipe.OnCollideWithGround += StopBoomerang;
            swipe.OnCollideWithWater += StopBoomerang;
        }

        private void OnDisable()
        {
            swipe.OnThrown -= Boomerang;
            swipe.OnCollideWithMonsterBody -= StopBoomerang;
            swipe.OnCollideWithGround -= StopBoomerang;
            swipe.OnCollideWithWater -= StopBoomerang;
        }

        private void Boomerang() { this.StartCoroutine(BoomerangRoutine()); }
		private IEnumerator BoomerangRoutine()
		{
            // Skips a frame before reading rigidbody velocity, so the sample is taken after the
            // frame in which the throw event fired.
            yield return null;

			// The return speed is the launch x speed mirrored: a launch at x = -10 gives
			// targetSpeed 10 and positiveX true.
			float targetSpeed = -rigidbody.velocity.x;
            bool positiveX = targetSpeed > 0;
            float accel = positiveX ? acceleration : -acceleration;

            Vector3 velocity = rigidbody.velocity;
            Action modVelocity = () => {
                velocity = rigidbody.velocity;
                // Acceleration is expressed per 1/60 s frame: delta time divided by 0.01667 means
                // a 30 fps frame adds about twice accel.
                velocity.x += accel * TimeManager.DeltaTime(0) / 0.01667f;
                rigidbody.velocity = velocity;
            };

			// Loops until the sign of the x velocity matches targetSpeed, meaning the sheep has
			// turned around.
			while(rigidbody.velocity.x > 0 != positiveX)
			{
                yield return null;

                modVelocity();
			}

			if(positiveX)
			{
                Vector3 target = ObjectReferences.monsterHead.transform.position
                                        + headOffset - transform.position;

                // Kinematics for the homing path. With accel 1 and targetSpeed 10, time0 = 10 and
                // distance0 = 0.5*1*100 = 50. A target.x of 80 leaves distance1 = 30 and time1 =
                // 3, so z is spread over 13.
                float time0 = targetSpeed / accel;
                float distance0 = 0.5f * accel * GoonMathf.Sqr(time0);
                float distance1 = target.x - distance0;
                float time1 = distance1 / targetSpeed;
                float timeTotal = time0 + time1;
                float desiredZ = target.z / timeTotal;

                velocity = rigidbody.velocity;
                velocity.z = desiredZ;
                rigidbody.velocity = velocity;
            } else
            {
                velocity = rigidbody.velocity;
                velocity.z = 0;
                rigidbody.velocity = velocity;
            }

            float absTargetSpeed = Mathf.Abs(targetSpeed);
            while (Mathf.Abs(rigidbody.velocity.x) < absTargetSpeed)
            {
                yield return null;

                modVelocity();
            }

            velocity = rigidbody.velocity;
            velocity.x = targetSpeed;
            rigidbody.velocity = velocity;
        }

        private void StopBoomerang() { this.StopAllCoroutines(); }
	}
}
