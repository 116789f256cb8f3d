/*
 * Track movement whose speed, capped at 1, drops by slowPerSheep for each sheep eaten (never below
 * minSlow) and climbs back by accel per second. Unlike the base class, it neither advances nor
 * repositions once the monster is full.
 */
using UnityEngine;

namespace Goon.Prototype
{
	[AddComponentMenu("Goon/Prototype/MoveOnTrackSlowableAccel")]
	public class MoveOnTrackSlowableAccel : MoveOnTrackSlowable
	{
		private const float maxSpeed = 1;
		[SerializeField] private float minSlow = 0;
		[SerializeField] private float accel = 0.1f;
		[SerializeField] private float slowPerSheep = 0.1f;

		private float curSpeed = maxSpeed;
		
		protected override void OnEnable()
		{
			gm.OnSheepEaten += OnSheepEaten;
			base.OnEnable();
		}

		protected override void OnDisable()
		{
			gm.OnSheepEaten -= OnSheepEaten;
			base.OnDisable();
		}

		protected override void Update()
		{
			if (hasStarted && gm.monsterPercentToFull < 1)
			{
				ProtoGameManager.TravelUnits += Time.deltaTime * curSpeed;
				transform.position = new Vector3(movementX.Evaluate(ProtoGameManager.TravelUnits), movementY.Evaluate(ProtoGameManager.TravelUnits), 0);
			
				if (curSpeed < maxSpeed)
				{
					curSpeed += accel * Time.deltaTime;
					if (curSpeed > maxSpeed)
						curSpeed = maxSpeed;
				}
			}
		}

		private void OnSheepEaten()
		{
			// E.g. at full speed with slowPerSheep 0.1, three quick sheep leave 0.7, and with
			// accel 0.1 it takes about three seconds to recover.
			curSpeed -= slowPerSheep;
			if (curSpeed < minSlow)
				curSpeed = minSlow;
		}
	}
}
