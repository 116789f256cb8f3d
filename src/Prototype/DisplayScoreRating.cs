/*
 * Shows a medal on this textbox when the prototype game is won, chosen by how many more sheep than
 * people were fed, and hides it again on reset. Its subscriptions to the game manager's events
 * follow the component's enabled state.
 */
using UnityEngine;

namespace Goon.Prototype
{
	[AddComponentMenu("Goon/Prototype/DisplayScoreRating")]
	public class DisplayScoreRating : GoonBehaviour
	{
		[SerializeField] private int bronzeValue;
		[SerializeField] private int silverValue;
		[SerializeField] private int goldValue;

		[SerializeField] private Color bronzeColor;
		[SerializeField] private Color silverColor;
		[SerializeField] private Color goldColor;

		private dfTextbox text;

		private ProtoGameManager gm;

		private void Awake()
		{
			base.Awake();
			// The manager is cached here because OnEnable, which runs right after Awake, needs it
			// to subscribe.
			gm = ObjectReferences.PrototypeGameManager;
			text = GetComponent<dfTextbox>();
		}

		private void OnEnable()
		{
			gm.OnGameWon += DisplayRating;
			gm.OnGameReset += ResetGame;
		}

		private void OnDisable()
		{
			gm.OnGameWon -= DisplayRating;
			gm.OnGameReset -= ResetGame;
		}

		private void DisplayRating()
		{
			// Thresholds are checked from gold down, so the first one the margin meets wins; e.g.
			// with gold 10, silver 5 and bronze 2, feeding 7 sheep and 1 person gives 6, which
			// shows SILVER.
			if (ProtoGameManager.SheepFed - ProtoGameManager.PeopleFed >= goldValue)
			{
				text.Text = "GOLD";
				text.TextColor = goldColor;
			}
			else if (ProtoGameManager.SheepFed - ProtoGameManager.PeopleFed >= silverValue)
			{
				text.Text = "SILVER";
				text.TextColor = silverColor;
			}
			else if (ProtoGameManager.SheepFed - ProtoGameManager.PeopleFed >= bronzeValue)
			{
				text.Text = "BRONZE";
				text.TextColor = bronzeColor;
			}
			else
			{
				text.Text = "NOOB";
				text.TextColor = Color.black;
			}

			text.IsVisible = true;
		}

		private void ResetGame()
		{
			text.IsVisible = false;
		}
	}
}
