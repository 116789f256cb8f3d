// Own class of the game: the saved score, stars and completion of each level, kept in PlayerPrefs.
using UnityEngine;

namespace Goon
{
	public static class Scores
	{
		const string HIGHEST_LEVEL_KEY = "HighestLevel";

		public static long GetScore(int level)
		{
			return long.Parse(PlayerPrefs.GetString("Score" + level, "0"));
		}

		public static void SetScore(int level, long score)
		{
			PlayerPrefs.SetString("Score" + level, score.ToString());
		}

		public static int GetStars(int level)
		{
			return PlayerPrefs.GetInt("Stars" + level);
		}

		public static void SetStars(int level, int stars)
		{
			PlayerPrefs.SetInt("Stars" + level, stars);
		}

		/// <summary>
		/// Completing a level past the highest one cleared makes it the highest.
		/// </summary>
		public static void SetCompleted(int level, bool completed)
		{
			PlayerPrefs.SetInt("Completed" + level, completed ? 1 : 0);
			if (completed && level > HighestLevel) {
				HighestLevel = level;
			}
		}

		/// <summary>
		/// The highest level cleared, 0 when none is.
		/// </summary>
		public static int HighestLevel
		{
			get { return PlayerPrefs.GetInt(HIGHEST_LEVEL_KEY); }
			set { PlayerPrefs.SetInt(HIGHEST_LEVEL_KEY, value); }
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}

		public static void ResetAll()
		{
			for (int level = 1; level <= GameManager.LAST_LEVEL; ++level) {
				PlayerPrefs.DeleteKey("Score" + level);
				PlayerPrefs.DeleteKey("Stars" + level);
				PlayerPrefs.DeleteKey("Completed" + level);
			}
			PlayerPrefs.DeleteKey(HIGHEST_LEVEL_KEY);
			PlayerPrefs.Save();
		}
	}
}
