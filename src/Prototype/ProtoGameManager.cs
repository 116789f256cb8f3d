/*
 * Holds the prototype round's state and raises its events. The counts of fed sheep and people and
 * the travelled distance are static, so scripts read them through the class, while components
 * subscribe to the instance's actions. Each frame it recomputes how full the monster is and ends
 * the round once: as won when full in slow mode, or as lost when travel passes maxTravelUnits.
 * ResetGame reopens the round.
 */
using UnityEngine;
using System;

namespace Goon.Prototype
{
	[AddComponentMenu("Goon/Prototype/GameManager")]
	public class ProtoGameManager : GoonBehaviour
	{
		private static int sheepFed;
		private static int sheepFeedGoal;
		private static int peopleFed;

		public bool isGameOver;
		public bool isSlowGameMode = true;
		public int sheepFeedGoalInitial;
		
		private static float travelUnits;
		private static float maxTravelUnits;
		public float maxTravelUnitsInitial;


		[HideInInspector] public float monsterPercentToFull;

		[SerializeField] private MoveOnTrackSlowable slowGameMode;

		[SerializeField] private dfTextbox textCount;
		[SerializeField] private dfTextbox textWin;
		[SerializeField] private dfTextbox textLose;

		#region LOBBY_SCREEN
		public static int SheepFed { get { return sheepFed; } private set { sheepFed += value; } }
		public static int SheepFeedGoal { get { return sheepFeedGoal; } private set { sheepFeedGoal = value; } }
		public static int PeopleFed { get { return peopleFed; } private set { peopleFed += value; } }
		public static float TravelUnits { get { return travelUnits; } set { travelUnits = value; } }
		public static float MaxTravelUnits { get { return maxTravelUnits; } set { maxTravelUnits = value; } }

		/// <summary>
		/// Empty default lambdas let the manager raise each event without a null check, even when
		/// nobody has subscribed.
		/// </summary>
		public Action OnSheepEaten = () => { return; };
		public Action OnPeopleEaten = () => { return; };
		public Action OnGameWon = () => { return; };
		public Action OnGameLost = () => { return; };
		public Action OnGameReset = () => { return; };

		public Action OnStartPressed = () => { return; };
		#endregion

		private void Awake()
		{
			base.Awake();
			isGameOver = false;

			sheepFed = 0;
			peopleFed = 0;
			sheepFeedGoal = sheepFeedGoalInitial;

			maxTravelUnits = maxTravelUnitsInitial;
			travelUnits = 0;
		}

		private void Update()
		{
			// E.g. 3 sheep against a goal of 12 gives 0.25, which the track movers use to slow
			// down and the eat bar displays.
			monsterPercentToFull = (float)sheepFed / sheepFeedGoal;

			if (!isGameOver)
			{
				// Winning is checked first, so a frame that is both full and past the limit counts
				// as a win; outside slow mode this check can only lose the round.
				if (monsterPercentToFull >= 1.0f && isSlowGameMode)
				{
					OnGameWon();
					isGameOver = true;
					Debug.Log("Game won!");
				}
				else if (travelUnits > maxTravelUnits)
				{
					OnGameLost();
					isGameOver = true;
					Debug.Log("Game lost...");
				}
			}
		}

		public void AddSheep(int value)
		{
			sheepFed += value;
			OnSheepEaten();
		}

		public void AddPeople(int value)
		{
			peopleFed += value;
			OnPeopleEaten();
		}

		/// <summary>
		/// Travel distance is not zeroed here; the track movers do that in their OnGameReset
		/// handlers.
		/// </summary>
		public void ResetGame()
		{
			Debug.Log("Game reset.");
			isGameOver = false;

			sheepFed = 0;
			peopleFed = 0;
			
			textWin.IsVisible = false;
			textLose.IsVisible = false;

			textCount.TextColor = Color.white;
			
			OnGameReset();
		}

		/// <summary>
		/// Ends the round as a win however full the monster is.
		/// </summary>
		public void PopMonsterEndGame()
		{
			OnGameWon();
			isGameOver = true;
			textCount.TextColor = Color.green;
		}

		public void LoadMainMenu()
		{
			Application.LoadLevel("Main Menu");
		}

		public void StartPressed()
		{
			OnStartPressed();
		}
	}
}
