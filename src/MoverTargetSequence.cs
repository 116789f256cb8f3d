using UnityEngine;

namespace Goon
{
	[AddComponentMenu("Goon/Objects/MoverTargetSequence")]
	public class MoverTargetSequence : MoverTargetGenerator {
		
		public Transform[] targets;
				
		/// ObjectMover component assigned by inspector
		[InitComponent]
		private ObjectMover mover;
		
		/// next target event trigger
		private MoverTargetEvent targetEvent;
		
		/// current index of sequence for next target
		private int index;
		
	#region Unity API
		
		/// Registers events
		void OnEnable() {
			// Restarts the sequence from the first target each time the object is enabled.
			index = 0;
			mover.OnTargetReached += ReachedTarget;
		}
		
		// unregister events
		void OnDisable() {
			mover.OnTargetReached -= ReachedTarget;
		}
		
	#endregion
		
	#region Methods
		
		/// Returns the next target point
		public override Vector3? Next() {
			// Returns null once every target has been handed out.
			if (index >= targets.Length) return null;
			
			var current = index;
			++index;
			
			// Stores the event of the handed-out target so it fires when the mover reports
			// reaching it.
			SetNewTarget(targets[current]);
			
			return targets[current].position;
		}
		
		/// Sets a new MoverTargetEvent to the next target's position
		private void SetNewTarget(Transform t) {
			// Targets that have no MoverTargetEvent give null, and then nothing fires on arrival.
			targetEvent = t.GetComponent<MoverTargetEvent>();
		}
		
		/// called when reaching a MoverTargetSequence target point
		private void ReachedTarget() {
			if (targetEvent != null) {
				targetEvent.OnEventReached();
				// Cleared so a second arrival report cannot fire the same event twice.
				targetEvent = null;
			}
		}
		
	#endregion
	}
}
