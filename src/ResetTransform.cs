/*
 * Records this object's local position, rotation and active state at initialization and restores
 * them on every game reset, optionally keeping the current y and optionally forcing the object
 * off.
 */
using UnityEngine;

namespace Goon
{
	public class ResetTransform : GoonInitializeable {
		
		private Vector3? position;
		private Quaternion? rotation;
		
		[SerializeField]
		private bool forceDisabled;
		[SerializeField]
		private bool resetYPosition = true;
		
		private bool beginsActive = true;
		
	#region Initialization
		
		protected override void Initialize() {
			this.position = transform.localPosition;
			this.rotation = transform.localRotation;
			this.beginsActive = gameObject.activeSelf;
			
			// Unsubscribed only in OnDestroy, so the reset still reaches this object while it is
			// inactive.
			EventManager.Game.OnGameReset += OnGameReset;
		}
		
		protected override void Awake() {
			base.Awake ();
			TryInitialize();
		}
		
	#endregion
		
	#region Methods
		
		private void OnDestroy() {
			EventManager.Game.OnGameReset -= OnGameReset;
		}
	
		private void OnGameReset() {
			
			if (position.HasValue) {
				
				var y = resetYPosition ? position.Value.y : transform.localPosition.y;
				
				transform.localPosition = new Vector3(position.Value.x,y,position.Value.z);
			}
			
			if (rotation.HasValue) {
				transform.localRotation = rotation.Value;
			}
			
			// forceDisabled wins; otherwise the object returns to its recorded active state.
			gameObject.SetActive(!forceDisabled && beginsActive);
		}
		
	#endregion
		
	}
}
