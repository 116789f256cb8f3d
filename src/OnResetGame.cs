using UnityEngine;

namespace Goon
{
	/// Sets the game object activated or disabled to according to set value	
	public class OnResetGame : GoonBehaviour {
		
		/// status to set object when game is reset
		[SerializeField]
		private bool setEnabled;
		
	#region Unity API
		
		/// register events
		void Awake() {
			// Subscribed in Awake and removed in OnDestroy, so a disabled object can still be
			// reactivated on reset.
			EventManager.Game.OnGameReset += OnGameReset;
		}
		
		/// unregister events
		void OnDestroy() {
			EventManager.Game.OnGameReset -= OnGameReset;
		}
		
	#endregion
		
	#region Event Callbacks
		
		/// invokes settings when game is reset
		private void OnGameReset () {
			gameObject.SetActive(setEnabled);
		}
		
	#endregion
		
	}
}
