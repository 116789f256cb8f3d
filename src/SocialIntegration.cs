// Own class of the game: achievements and leaderboards, recorded locally and reported to the game services.
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Goon
{
	/// <summary>
	/// Progress is always recorded in AchievementData; the game services hear of it only while
	/// signed in.
	/// </summary>
	public static class SocialIntegration
	{
		public enum Achievements { TASTY, CHEWY, QUALITY, VICTORY, GREATER, BRONZE, SILVER, GOLD, ALLSTARS, RENDER };

		const string LEADERBOARD_ID_PREFIX = "leaderboard_level_";
		const string ACHIEVEMENT_ID_PREFIX = "achievement_";

		/// <summary>
		/// Indexed by level, 1 to 32; index 0 is unused.
		/// </summary>
		public static readonly string[] googlePlayLeaderboardIDs = LeaderboardIDs();

		static string[] LeaderboardIDs()
		{
			var ids = new string[GameManager.LAST_LEVEL + 1];
			for (int level = 1; level < ids.Length; ++level) {
				ids[level] = LEADERBOARD_ID_PREFIX + level;
			}
			return ids;
		}

		/// <summary>
		/// Runs when the game's scripts are loaded, so a sign-in from any button is passed on.
		/// </summary>
#pragma warning disable CA2255 // the game's own scripts are application code
		[ModuleInitializer]
		internal static void ListenForSignIn()
#pragma warning restore CA2255
		{
			PlayGameServices.authenticationSucceededEvent += () => EventManager.Social.OnSignIn();
		}

		static string AchievementID(Achievements a)
		{
			return ACHIEVEMENT_ID_PREFIX + a.ToString().ToLower();
		}

		/// <summary>
		/// An achievement already completed is left as it is.
		/// </summary>
		public static void CompleteAchievement(Achievements a)
		{
			if (AchievementData.GetCompleted(a)) {
				return;
			}
			AchievementData.SetCompleted(a);
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.unlockAchievement(AchievementID(a), true);
			}
		}

		/// <summary>
		/// Records amount as the progress toward total; the steps gained since the last record
		/// are reported, and reaching total completes the achievement.
		/// </summary>
		public static void CompleteAmountOfAchievement(Achievements a, int amount, int total)
		{
			int steps = amount - AchievementData.GetAmountCompleted(a);
			AchievementData.SetAmountCompleted(a, amount);
			if (steps > 0 && PlayGameServices.isSignedIn()) {
				PlayGameServices.incrementAchievement(AchievementID(a), steps);
			}
			if (amount >= total) {
				CompleteAchievement(a);
			}
		}

		public static void ReportScore(int level, long score)
		{
			if (PlayGameServices.isSignedIn()) {
				PlayGameServices.submitScore(googlePlayLeaderboardIDs[level], score);
			}
		}
	}
}
