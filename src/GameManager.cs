// Own class of the game: the current level and track, the sheep and people fed, and the win check.

namespace Goon
{
	/// <summary>
	/// Lives in the game scene: it follows the game events to know when a session runs, and in
	/// Start tells the level and track listeners the current values.
	/// </summary>
	public class GameManager : GoonBehaviour
	{
		public const int LAST_LEVEL = 32;
		public const int TRACK_COUNT = 3;

		static int level = 1;
		static int environment = 1;
		static int sheepFed;
		static int peopleFed;

		/// <summary>
		/// 1 to 32, and at most one past the highest level cleared.
		/// </summary>
		public static int Level
		{
			get { return level; }
			set
			{
				level = System.Math.Clamp(value, 1, System.Math.Min(Scores.HighestLevel + 1, LAST_LEVEL));
				EventManager.Game.OnLevelChanged();
			}
		}

		/// <summary>
		/// The track, 1 to TRACK_COUNT.
		/// </summary>
		public static int Environment
		{
			get { return environment; }
			set
			{
				environment = System.Math.Clamp(value, 1, TRACK_COUNT);
				EventManager.Game.OnTrackChanged();
			}
		}

		public static int SheepFed
		{
			get { return sheepFed; }
			set
			{
				sheepFed = value;
				EventManager.Game.OnSheepEaten();
				if (GameSessionRunning && sheepFed >= SheepRequiredForVictory) {
					EventManager.Game.OnGameWon();
				}
			}
		}

		public static int PeopleFed
		{
			get { return peopleFed; }
			set
			{
				peopleFed = value;
				EventManager.Game.OnPeopleEaten();
			}
		}

		public static int SheepRequiredForVictory
		{
			get { return ObjectReferences.CurrentLevelData.sheepRequiredForVictory; }
		}

		public static bool GameSessionRunning { get; private set; }

		void OnEnable()
		{
			EventManager.Game.OnGameBegin += OnGameBegin;
			EventManager.Game.OnGameWon += OnGameEnded;
			EventManager.Game.OnGameLost += OnGameEnded;
			EventManager.Game.OnGameReset += OnGameReset;
		}

		void OnDisable()
		{
			EventManager.Game.OnGameBegin -= OnGameBegin;
			EventManager.Game.OnGameWon -= OnGameEnded;
			EventManager.Game.OnGameLost -= OnGameEnded;
			EventManager.Game.OnGameReset -= OnGameReset;
			GameSessionRunning = false;
		}

		void Start()
		{
			EventManager.Game.OnLevelChanged();
			EventManager.Game.OnTrackChanged();
		}

		void OnGameBegin()
		{
			sheepFed = peopleFed = 0;
			GameSessionRunning = true;
		}

		void OnGameEnded()
		{
			GameSessionRunning = false;
		}

		void OnGameReset()
		{
			sheepFed = peopleFed = 0;
			GameSessionRunning = false;
		}
	}
}
