using UnityEngine;

namespace Goon
{
	/// Handles game over event when point reached
	public class MoverEventGameOver : GoonBehaviour {
		
		/// MoverTargetEvent script for detecting target
		private MoverTargetEvent gameOverEvent;
		
		#region Unity API
		
		/// sets up the game over event detection
		void Awake() {
			// Needs a MoverTargetEvent on the same object, otherwise OnEnable will fail.
			gameOverEvent = GetComponent<MoverTargetEvent>();
		}
		
		/// registers events
		void OnEnable() {
			gameOverEvent.OnEventReached += GameOverEvent;
		}
		
		// unregisters events
		void OnDisable() {
			gameOverEvent.OnEventReached -= GameOverEvent;
		}
		
		#endregion
		
		/// <summary>
		/// Calls game lost
		/// </summary>
		private void GameOverEvent() {
			// Ignores the event when no session is running, so a target reached after a win or
			// loss does not report a second loss.
			if (GameManager.GameSessionRunning) {
				EventManager.Game.OnGameLost();
			}
		}
	}
}
