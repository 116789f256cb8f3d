/*
 * Moves the monster along the curve track at one travel unit per second once start is pressed, and
 * freezes its progress for stunTimeInSeconds whenever a sheep is eaten. It turns itself off when
 * an enabled MoveOnTrackSlowable shares its GameObject, so only one of the two drives the shared
 * TravelUnits and position.
 */
using UnityEngine;

namespace Goon.Prototype
{
	[AddComponentMenu("Goon/Prototype/MoveOnTrackStunnable")]
	public class MoveOnTrackStunnable : GoonBehaviour
	{
		[SerializeField] private AnimationCurve movementX;
		[SerializeField] private AnimationCurve movementY;
		[SerializeField] private float stunTimeInSeconds;

		private ProtoGameManager gm;
		private bool hasStarted;
		private bool isStunned;
		private float stunTimer;

		private void Awake()
		{
			base.Awake();
			
			MoveOnTrackSlowable slow = GetComponent<MoveOnTrackSlowable>();
			if (slow != null && slow.enabled)
				this.enabled = false;

			gm = ObjectReferences.PrototypeGameManager;
		}

		private void OnEnable()
		{
			gm.OnSheepEaten += OnSheepEaten;
			gm.OnStartPressed += OnStartPressed;
			gm.OnGameReset += this.OnResetGame;
		}

		private void OnDisable()
		{
			gm.OnSheepEaten -= OnSheepEaten;
			gm.OnStartPressed -= OnStartPressed;
			gm.OnGameReset -= this.OnResetGame;
		}

		private void Update()
		{
			if (hasStarted)
			{
				// While stunned, progress stops, but the position is still set from the curves
				// each frame.
				if (!isStunned)
				{
					ProtoGameManager.TravelUnits += Time.deltaTime;
				}
				else
				{
					stunTimer -= Time.deltaTime;
					// The frame that ends the stun does not advance; movement resumes on the next
					// frame.
					if (stunTimer <= 0)
					{
						isStunned = false;
						stunTimer = 0;
					}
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
				Debug.Log("Monster movement ended - press Enter to restart.");
		}

		private void OnResetGame()
		{
			ProtoGameManager.TravelUnits = 0;
		}


		private void OnSheepEaten()
		{
			Debug.Log("Monster is stunned! (Fed sheep)");
			isStunned = true;
			// A sheep eaten while already stunned restarts the full stun time rather than adding
			// to it.
			stunTimer = stunTimeInSeconds;
		}

		private void OnPeopleEaten()
		{
			Debug.Log("Monster is stunned! (Fed person)");
			isStunned = true;
			stunTimer = stunTimeInSeconds;
		}
	}
}
