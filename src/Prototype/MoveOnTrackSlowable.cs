/*
 * Moves the monster along a track described by two curves of travelled distance, starting and
 * stopping with the manager's start event. The fuller the monster is relative to its goal, the
 * slower it travels. TravelUnits is static and shared with the manager.
 */
using UnityEngine;

namespace Goon.Prototype
{
	[AddComponentMenu("Goon/Prototype/MoveOnTrackSlowable")]
	public class MoveOnTrackSlowable : GoonBehaviour
	{
		[SerializeField] protected AnimationCurve movementX;
		[SerializeField] protected AnimationCurve movementY;

		protected ProtoGameManager gm;
		protected bool hasStarted;

		private void Awake()
		{
			base.Awake();
			gm = ObjectReferences.PrototypeGameManager;
		}

		protected virtual void OnEnable()
		{
			gm.OnStartPressed += OnStartPressed;
			gm.OnGameReset += this.OnResetGame;
		}

		protected virtual void OnDisable()
		{
			gm.OnStartPressed -= OnStartPressed;
			gm.OnGameReset -= this.OnResetGame;
		}

		protected virtual void Update()
		{
			if (hasStarted)
			{
				if (gm.monsterPercentToFull < 1)
				{
					// Speed is 1 - percentToFull units per second, so at 25% full the monster
					// covers 0.75 units each second; once full it stops advancing but is still
					// placed on the track.
					ProtoGameManager.TravelUnits += Time.deltaTime * (1 - gm.monsterPercentToFull);
				}
				transform.position = new Vector3(movementX.Evaluate(ProtoGameManager.TravelUnits), movementY.Evaluate(ProtoGameManager.TravelUnits), 0);

			}

		}

		private void OnStartPressed()
		{
			// Each press toggles; starting also resets the game, which zeroes TravelUnits through
			// OnResetGame.
			hasStarted = !hasStarted;
			
			if (hasStarted)
			{
				gm.ResetGame();
				Debug.Log("Monster movement started.");
			}
			else
				Debug.Log("Monster movement ended - press Enter to restart game.");
		}

		private void OnResetGame()
		{
			ProtoGameManager.TravelUnits = 0;
		}
	}
}
