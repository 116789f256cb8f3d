/*
 * Tracks a level's score from game events and turns it into a final score, stars, saved high
 * scores and achievement progress. Sheep-eaten events add a combo-scaled gain to the in-game
 * score, people-eaten events subtract a fixed loss and reset the combo, and Update accumulates
 * play time from the end of the intro until the win. On a win, a coroutine adds a par-time bonus
 * and assigns FinalScore, whose setter saves any new high score and stars before achievements are
 * reported. Scores and eat counters are static, so every instance shares them.
 */
using System.Collections;
using UnityEngine;

namespace Goon
{
	public class ScoreKeeper : GoonBehaviour
	{
		public enum ScoreTypes { TIME, INGAME, FINAL };

		/// <summary>
		/// Achievement thresholds; BRONZE_STARS and GREATER_PEOPLE are also compared against
		/// GameManager.Level as level numbers.
		/// </summary>
		const int QUALITY_TIME_GAMES_PLAYED = 40;
		const int TASTY_SHEEP = 1000;
		const int CHEWY_PEOPLE = 100;
		const int GREATER_PEOPLE = 10;
		const int BRONZE_STARS = 16;
		const int SILVER_STARS = 32;
		const int GOLD_STARS = 48;
		const int ALL_STARS = 96;

		/// <summary>
		/// Empty default delegates let the setters invoke these without null checks; the in-game
		/// event passes the old value, then the new one.
		/// </summary>
		public static System.Action<float, float> OnInGameScoreChanged = (a, b) => { };
		public static System.Action<float> OnFinalScoreChanged = a => { };
		[SerializeField] int scoreGainPerSheep;
		[SerializeField] int scoreLossPerPerson;
		[SerializeField] int scoreGainPerSecond;
		[SerializeField] Transform scoreTextLocation;
		[SerializeField] float scoreLossFontSize = 3;
		[SerializeField] Color scoreLossColor = Color.red;
		static long inGameScore;
		static long finalScore;
		static long timeScore;
		public static bool hasSetNewHighScore = false;
		float time = 0;
		bool isGameRunning = false;
		/// <summary>
		/// The two totals carry over between games, seeded from saved achievement progress, while
		/// currentPeopleEaten counts only the current game.
		/// </summary>
		static int totalSheepEaten = 0;
		static int totalPeopleEaten = 0;
		static int currentPeopleEaten = 0;

		public static long InGameScore
		{
			get { return inGameScore; }
			// Raises OnInGameScoreChanged on every assignment, even when the value is unchanged.
			private set
			{
				var oldValue = inGameScore;
				inGameScore = value;
				OnInGameScoreChanged.Invoke(oldValue, inGameScore);
			}
		}

		public static long FinalScore
		{
			get { return finalScore; }
			private set
			{
				// Negative results are stored as 0; a new high score needs a strictly greater
				// value, so a tie neither saves nor sets hasSetNewHighScore.
				finalScore = (value > 0 ? value : 0);
				if (finalScore > Scores.GetScore(GameManager.Level)) {
					Scores.SetScore(GameManager.Level, finalScore);
					// SetStars reads FinalScore, so finalScore must already hold the new value; it
					// runs before Scores.Save is called.
					SetStars();
					Scores.Save();
					hasSetNewHighScore = true;
				}
				OnFinalScoreChanged.Invoke(finalScore);
			}
		}

		public static void DealWithAchievements()
		{
			SocialIntegration.CompleteAmountOfAchievement(SocialIntegration.Achievements.TASTY, totalSheepEaten, TASTY_SHEEP);
			SocialIntegration.CompleteAmountOfAchievement(SocialIntegration.Achievements.CHEWY, totalPeopleEaten, CHEWY_PEOPLE);
			// Adds this game to the stored count of played games, so a stored 39 is reported as 40
			// against the threshold.
			int timesCompleted = AchievementData.GetAmountCompleted(SocialIntegration.Achievements.QUALITY);
			++timesCompleted;
			SocialIntegration.CompleteAmountOfAchievement(SocialIntegration.Achievements.QUALITY, timesCompleted, QUALITY_TIME_GAMES_PLAYED);

			AchievementData.SaveDirty();
		}

		static void DealWithWinAchievements()
		{
			if (GameManager.Level == BRONZE_STARS) {
				SocialIntegration.CompleteAchievement(SocialIntegration.Achievements.VICTORY);
			}

			// Requires at least 10 people eaten in this game while on level 10.
			if (currentPeopleEaten >= GREATER_PEOPLE && GameManager.Level == GREATER_PEOPLE) {
				SocialIntegration.CompleteAchievement(SocialIntegration.Achievements.GREATER);
			}

		}

		public static long TimeScore
		{
			get { return timeScore; }
		}

		void Start()
		{
			InGameScore = 0;
			FinalScore = 0;
		}
		void OnEnable()
		{
			EventManager.Game.OnFinishIntro += OnFinishIntro;
			EventManager.Game.OnSheepEaten += OnSheepEaten;
			EventManager.Game.OnPeopleEaten += OnPeopleEaten;
			EventManager.Game.OnGameWon += OnGameWon;
			EventManager.Game.OnGameReset += OnGameReset;
			EventManager.Game.OnGameBegin += OnGameStart;
		}
		void OnDisable()
		{
			EventManager.Game.OnFinishIntro -= OnFinishIntro;
			EventManager.Game.OnSheepEaten -= OnSheepEaten;
			EventManager.Game.OnPeopleEaten -= OnPeopleEaten;
			EventManager.Game.OnGameWon -= OnGameWon;
			EventManager.Game.OnGameReset -= OnGameReset;
			EventManager.Game.OnGameBegin -= OnGameStart;
		}

		void OnFinishIntro()
		{
			time = 0;
			isGameRunning = true;
		}
		void OnGameWon()
		{
			isGameRunning = false;
			StartCoroutine(WaitFrameThenCalculateScore());
		}

		IEnumerator WaitFrameThenCalculateScore()
		{
			// Scoring is deferred to the end of the frame in which the win was raised.
			yield return new WaitForEndOfFrame();

			float parTimeForCurrentStage = ObjectReferences.CurrentLevelData.parTimeForScoring;
			if (parTimeForCurrentStage > 0) {
				// Elapsed time is rounded up to the next tenth of a second before it is subtracted
				// from par. With par 60, time 42.31 and 10 points per second, that gives (60 -
				// 42.4) * 10 = 176, rounded to the nearest point.
				timeScore = Mathf.RoundToInt((parTimeForCurrentStage - Mathf.Ceil(time * 10) / 10) * scoreGainPerSecond);
				// Finishing slower than par gives no bonus rather than a penalty.
				if (timeScore < 0) {
					timeScore = 0;
				}
			} else {
				// A par time of zero or less disables the time bonus.
				timeScore = 0;
			}
			Scores.SetCompleted(GameManager.Level, true);

			ActivateBonusStages();

			// With an in-game score of -50 and no time bonus, the setter stores 0.
			FinalScore = InGameScore + timeScore;
			DealWithWinAchievements();
			DealWithAchievements();
			// Reports the field, which holds the clamped value assigned just above.
			SocialIntegration.ReportScore(GameManager.Level, finalScore);
		}

		void ActivateBonusStages()
		{
			if (GameManager.Level == BRONZE_STARS) {
				// Winning level 16 marks every level from 17 through LAST_LEVEL as completed.
				for (int copyLevel = 17; copyLevel <= GameManager.LAST_LEVEL; ++copyLevel) {
					Scores.SetCompleted(copyLevel, true);
				}
			}
		}

		void OnSheepEaten()
		{
			if (GameManager.GameSessionRunning) {
				ComboTracker.IncrementComboCounter();
				// With scoreGainPerSheep 10 and a ComboCount of 3, this sheep is worth 30.
				var scoreToGain = scoreGainPerSheep * ComboTracker.ComboCount;
				FloatingTextManager.ShowText(scoreToGain.ToString(), scoreTextLocation.position, ComboTracker.ComboFontSize, ComboTracker.ComboColor, 1);
				InGameScore += scoreToGain;
				++totalSheepEaten;
				// The check uses >=, so every sheep past the threshold repeats both calls.
				if (totalSheepEaten >= TASTY_SHEEP) {
					SocialIntegration.CompleteAchievement(SocialIntegration.Achievements.TASTY);
					AchievementData.Save(SocialIntegration.Achievements.TASTY);
				}
			}
		}
		void OnPeopleEaten()
		{
			if (GameManager.GameSessionRunning) {
				// The in-game score can go negative here; only FinalScore clamps at zero.
				InGameScore -= scoreLossPerPerson;
				ComboTracker.ResetComboCounter();
				++totalPeopleEaten;
				++currentPeopleEaten;
				if (totalPeopleEaten >= CHEWY_PEOPLE) {
					SocialIntegration.CompleteAchievement(SocialIntegration.Achievements.CHEWY);
					AchievementData.Save(SocialIntegration.Achievements.CHEWY);
				}
			}
		}
		void OnGameReset()
		{
			// Assigning FinalScore runs its setter, including the high-score check and
			// OnFinalScoreChanged.
			InGameScore = FinalScore = 0;
			// Only a reset clears the high-score flag; game begin leaves it set.
			ScoreKeeper.hasSetNewHighScore = false;
			ResetAchievementCounters();

		}
		void OnGameStart()
		{
			InGameScore = FinalScore = 0;
			ResetAchievementCounters();
		}

		void ResetAchievementCounters()
		{
			totalSheepEaten = AchievementData.GetAmountCompleted(SocialIntegration.Achievements.TASTY);
			totalPeopleEaten = AchievementData.GetAmountCompleted(SocialIntegration.Achievements.CHEWY);
			currentPeopleEaten = 0;
		}

		void Update()
		{
			if (isGameRunning) {
				// Time only advances between the intro finishing and the win.
				time += TimeManager.DeltaTime();
			}
		}

		static void SetStars()
		{
			// Any winning score earns at least one star.
			int stars = 1;
			if (FinalScore >= ObjectReferences.CurrentLevelData.threeStarScore)
			{
				stars = 3;
			}
			else if (FinalScore >= ObjectReferences.CurrentLevelData.twoStarScore)
			{
				stars = 2;
			}
			// Stars are only ever raised for a level, never lowered.
			if (stars > Scores.GetStars(GameManager.Level)) {
				Scores.SetStars(GameManager.Level, stars);
				CalculateStarTotal();
			}
		}

		static void CalculateStarTotal()
		{
			int totalStars = 0;
			// Sums saved stars for levels 1 through HighestLevel.
			for (int copyLevel = 1; copyLevel <= Scores.HighestLevel; ++copyLevel) {
				totalStars += Scores.GetStars(copyLevel);
			}

			// Only the first tier not yet completed gets progress on each call; with bronze done
			// and silver not, the total is reported against 32.
			if(!AchievementData.GetCompleted(SocialIntegration.Achievements.BRONZE)) {
				SocialIntegration.CompleteAmountOfAchievement(SocialIntegration.Achievements.BRONZE, totalStars, BRONZE_STARS);
			} else if(!AchievementData.GetCompleted(SocialIntegration.Achievements.SILVER)) {
				SocialIntegration.CompleteAmountOfAchievement(SocialIntegration.Achievements.SILVER, totalStars, SILVER_STARS);
			} else if(!AchievementData.GetCompleted(SocialIntegration.Achievements.GOLD)) {
				SocialIntegration.CompleteAmountOfAchievement(SocialIntegration.Achievements.GOLD, totalStars, GOLD_STARS);
			} else if(!AchievementData.GetCompleted(SocialIntegration.Achievements.ALLSTARS)) {
				SocialIntegration.CompleteAmountOfAchievement(SocialIntegration.Achievements.ALLSTARS, totalStars, ALL_STARS);
			}
		}
	}
}
