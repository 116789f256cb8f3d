/*
 * Toggles a win and a lose textbox in response to the prototype game manager's won, lost and reset
 * events, showing at most one of them and hiding both on reset.
 */
using UnityEngine;

namespace Goon.Prototype
{
	[AddComponentMenu("Goon/Prototype/DisplaySuccessOrFailure")]
	public class DisplaySuccessOrFailure : MonoBehaviour
	{
		public dfTextbox winText;
		public dfTextbox loseText;

		private void OnEnable()
		{
			// Each handler added here is removed in OnDisable, so a disabled component leaves the
			// textboxes alone.
			ObjectReferences.PrototypeGameManager.OnGameWon += OnGameWon;
			ObjectReferences.PrototypeGameManager.OnGameLost += OnGameLost;
			ObjectReferences.PrototypeGameManager.OnGameReset += OnGameReset;
		}

		private void OnDisable()
		{
			ObjectReferences.PrototypeGameManager.OnGameWon -= OnGameWon;
			ObjectReferences.PrototypeGameManager.OnGameLost -= OnGameLost;
			ObjectReferences.PrototypeGameManager.OnGameReset -= OnGameReset;
		}

		private void OnGameWon()
		{
			winText.IsVisible = true;
			loseText.IsVisible = false;
		}

		private void OnGameLost()
		{
			winText.IsVisible = false;
			loseText.IsVisible = true;
		}

		private void OnGameReset()
		{
			winText.IsVisible = false;
			loseText.IsVisible = false;
		}
	}
}
