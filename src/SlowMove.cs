using UnityEngine;

namespace Goon
{
	/// Handles monster's progressive speed mechanism
	[AddComponentMenu("Goon/Objects/Monster/SlowMove")]
	public class SlowMove : GoonBehaviour {
		
		/// public references assigned thru inspector
		#region Inspector Variables
		
		/// a horizontal mover script
		[InitComponent]
		private ObjectMover mover;
		
		/// acceleration rate
		[SerializeField]
		private float acceleration = 0.1f;
		
		/// deceleration rate
		[SerializeField]
		private float deceleration = -0.3f;

		#endregion
		
	#region Unity API
		
		/// Registers events
		void OnEnable() {
			EventManager.Game.OnSheepEaten += OnSheepEaten;
		}
		
		// unregisters events
		void OnDisable() {
			EventManager.Game.OnSheepEaten -= OnSheepEaten;
		}
		
		/// detects state of unit for applicable movements
		void Update() {
			// Speeds back up toward MaxSpeed by acceleration units per second of game time. The
			// mover setter clamps any overshoot.
			if (mover.Speed < mover.MaxSpeed) {
				mover.Speed += acceleration * TimeManager.DeltaTime();
			}
		}
		
	#endregion
		
	#region Event Callbacks
		
		/// slows unit when Sheep is eaten
		private void OnSheepEaten() {
			// Each sheep eaten removes a fixed 0.3 from speed, and the value is clamped by
			// MinSpeed.
			mover.Speed += deceleration;
		}
		
	#endregion
		
	}
}
