using UnityEngine;
using System.Collections;

namespace Goon
{

/// <summary>
/// Runs the monster's mouth open and close cycle and its rage bursts, and keeps walk animation
/// speed tied to mover speed.
/// </summary>
public class MonsterController : GoonBehaviour
{
		/// horizontal mover component
		[InitComponent]
		private ObjectMover mover;
	
		/// monster animation data
		[SerializeField]
		private MonsterAnimation anim;

		[SerializeField]
		private MonsterRageColor rageColorScript;
	
		/// <summary>
		/// While raging, mover speed changes do not touch the walk speed, so the rage walk rate
		/// holds.
		/// </summary>
		private bool raging;
		/// <summary>
		/// Counts the rage bursts that overlap, so the rage color ends only when the last one
		/// finishes.
		/// </summary>
		private int rageCount;
	
		/// time for monster to hold mouth open
		public float openMouthDuration = 5f;
		
		/// time for monster to hold mouth closed
		public float closeMouthDuration = 5f;
		
		/// duration of monster mad walking
		[SerializeField]
		private float rageDuration = 2f;
		
		/// speed of monster while on rampage
		[SerializeField]
		private float rageSpeed = 1.5f;
		
	#region Unity API
	
		void OnEnable() {
			EventManager.Game.OnGameWon += OnGameFinished;
			EventManager.Game.OnGameLost += OnGameFinished;
			EventManager.Game.OnGameReset += OnGameReset;
			MonsterAnimation.OnEmergenceFinished += OnEmergenceFinished;
			mover.OnSpeedChanged += OnMoverSpeedChanged;
			EventManager.Game.OnPeopleEaten += StartRage;
			// Also runs on disable, so the animation goes back to the level's base rate whatever
			// state it was in.
			SetMonsterBaseSpeed();
		}
	
		void OnDisable() {
			EventManager.Game.OnGameWon -= OnGameFinished;
			EventManager.Game.OnGameLost -= OnGameFinished;
			EventManager.Game.OnGameReset -= OnGameReset;
			MonsterAnimation.OnEmergenceFinished -= OnEmergenceFinished;
			mover.OnSpeedChanged -= OnMoverSpeedChanged;
			EventManager.Game.OnPeopleEaten -= StartRage;
			// Disabling stops the rage coroutines, so their count and flag are cleared here.
			raging = false;
			rageCount = 0;
			SetMonsterBaseSpeed();
		}

		private void SetMonsterBaseSpeed() {
			anim.WalkSpeed = ObjectReferences.CurrentLevelData.monsterSpeedScalar;
		}
	
		/// Changes the monster's walk rate when the horizontal mover speed changes
		private void OnMoverSpeedChanged(float old, float current) {
			if(!raging) anim.WalkSpeed = current*ObjectReferences.CurrentLevelData.monsterSpeedScalar;
		}
	
		/// starts monster mouth movements
		private void OnEmergenceFinished() {
			// allow monster movement
			mover.enabled = true;
			
			// Waits half a second of game time before the mouth cycle starts.
			StartCoroutine(WaitThenOpenMouth());
			
			EventManager.Game.OnFinishIntro();
		}
	
		/// small fix to prevent frame glitch in player momentum
		private IEnumerator WaitThenOpenMouth() {
			float t = 0f;
			while (t<=0.5f) {
				yield return null;
				t+=TimeManager.DeltaTime();
			}
			StartCoroutine(OpenMouth());
		}
	
		/// mouth movement open loop
		private IEnumerator OpenMouth() {
			EatPeopleAndSheep.active = true;
			
			// Waits until the mouth animation finishes before the open-time countdown begins.
			yield return anim.StartCoroutine(anim.OpenMouth());
			
			float t = 0f;
			while (t<=openMouthDuration) {
				yield return null;
				t+=TimeManager.DeltaTime();
			}
			
			// OpenMouth and CloseMouth start each other, so the loop runs until StopAllCoroutines
			// ends it.
			StartCoroutine(CloseMouth());
		}
	
		/// mouth movement close loop
		private IEnumerator CloseMouth() {
			yield return anim.StartCoroutine(anim.CloseMouth());
			EatPeopleAndSheep.active = false;
			
			float t = 0f;
			while (t<=closeMouthDuration) {
				yield return null;
				t+= TimeManager.DeltaTime();
			}
			
			StartCoroutine(OpenMouth());
		}
	
	#endregion
		
	#region Actions	
		
		/// stops course of action, initiates player eaten anim
		private void StartRoar() {
			// Stops the mouth loop and any running rage coroutines, so rageCount can be left above
			// zero.
			StopAllCoroutines();
			EatPeopleAndSheep.active = false;
			StartCoroutine(Roar());
		}
	
		/// player eaten anim
		private IEnumerator Roar() {
			yield return anim.StartCoroutine(anim.Roar());
			StartCoroutine(OpenMouth());
		}
		
		/// starts temp rage state
		private void StartRage() {
			// Each people-eaten event starts its own rage coroutine, and these may overlap.
			StartCoroutine(Rage());
		}
	
		/// temp rage state routine
		private IEnumerator Rage() {
			raging = true;
			// Starts the color fade only on the first overlapping rage, so a second one does not
			// restart it.
			if (rageCount == 0) rageColorScript.BeginRage();
			rageCount++;
			
			anim.WalkSpeed =  ObjectReferences.CurrentLevelData.monsterSpeedScalar*rageSpeed;
			float t = rageDuration;
			while (t>0f) {
				yield return null;
				t-= TimeManager.DeltaTime();
			}
			
			rageCount--;			
			if (rageCount <= 0) {
				raging = false;
				// Setting speed fires OnSpeedChanged, which now that raging is false brings the
				// walk rate back to the mover-based value.
				mover.Speed = mover.MaxSpeed;
				rageColorScript.EndRage();
			}
		}
		
	#endregion
		
	#region Event Callbacks
		
		private void OnGameFinished() {
			StopAllCoroutines();
			EatPeopleAndSheep.active = false;
		}
		
		private void OnGameReset() {
			// Reset does the same as finishing and also clears the rage state that
			// StopAllCoroutines left behind.
			OnGameFinished();
			raging = false;
			rageCount = 0;
		}	
		
	#endregion
	
}
}
