/*
 * Moves this object along its local x at a speed picked once at start between the min and max, in
 * units per second.
 */
using UnityEngine;

namespace Goon.Prototype
{
	public class TestEscapeMovement : GoonBehaviour
	{
		[SerializeField] private float escapeVelocityMin;
		[SerializeField] private float escapeVelocityMax;
		private float escapeVelocity;

		private void Start()
		{
			escapeVelocity = Random.Range(escapeVelocityMin, escapeVelocityMax);
		}

		private void Update()
		{
			transform.Translate(escapeVelocity * Time.deltaTime, 0, 0);
		}
	}
}
