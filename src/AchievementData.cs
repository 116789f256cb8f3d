// Own class of the game: the local record of achievement progress, kept in PlayerPrefs.
using System;
using UnityEngine;

namespace Goon
{
	/// <summary>
	/// Progress is held in memory; a change stays dirty until Save or SaveDirty writes it.
	/// </summary>
	public static class AchievementData
	{
		/// <summary>
		/// The arrays below are indexed by the enum's int value, so its members are taken to run
		/// from 0 to count - 1 without gaps.
		/// </summary>
		static readonly int count = Enum.GetValues(typeof(SocialIntegration.Achievements)).Length;
		static int[] amounts;
		static bool[] completed;
		static bool[] dirty;

		/// <summary>
		/// This runs only once. A non-null amounts array marks the data as loaded, and ResetAll
		/// nulls it to force a fresh read. A missing key reads as 0, so the achievement counts as
		/// not completed.
		/// </summary>
		static void Load()
		{
			if (amounts != null) {
				return;
			}
			amounts = new int[count];
			completed = new bool[count];
			dirty = new bool[count];
			for (int i = 0; i < count; ++i) {
				amounts[i] = PlayerPrefs.GetInt(AmountKey(i));
				completed[i] = PlayerPrefs.GetInt(CompletedKey(i)) == 1;
			}
		}

		static string AmountKey(int i)
		{
			// The key uses the member's name, for example AchievementXAmount for a member X.
			// Renaming a member therefore leaves its stored progress under a key that is no longer
			// read.
			return "Achievement" + (SocialIntegration.Achievements)i + "Amount";
		}

		static string CompletedKey(int i)
		{
			return "Achievement" + (SocialIntegration.Achievements)i + "Completed";
		}

		public static int GetAmountCompleted(SocialIntegration.Achievements a)
		{
			Load();
			return amounts[(int)a];
		}

		public static bool GetCompleted(SocialIntegration.Achievements a)
		{
			Load();
			return completed[(int)a];
		}

		public static void SetAmountCompleted(SocialIntegration.Achievements a, int amount)
		{
			Load();
			amounts[(int)a] = amount;
			dirty[(int)a] = true;
		}

		public static void SetCompleted(SocialIntegration.Achievements a)
		{
			Load();
			completed[(int)a] = true;
			dirty[(int)a] = true;
		}

		public static void Save(SocialIntegration.Achievements a)
		{
			Load();
			int i = (int)a;
			PlayerPrefs.SetInt(AmountKey(i), amounts[i]);
			PlayerPrefs.SetInt(CompletedKey(i), completed[i] ? 1 : 0);
			PlayerPrefs.Save();
			dirty[i] = false;
		}

		public static void SaveDirty()
		{
			Load();
			for (int i = 0; i < count; ++i) {
				if (dirty[i]) {
					Save((SocialIntegration.Achievements)i);
				}
			}
		}

		/// <summary>
		/// Load is not called first. Nulling amounts makes the next access reload from prefs, which
		/// now gives zero and false, and it drops any dirty changes that were not saved.
		/// </summary>
		public static void ResetAll()
		{
			for (int i = 0; i < count; ++i) {
				PlayerPrefs.DeleteKey(AmountKey(i));
				PlayerPrefs.DeleteKey(CompletedKey(i));
			}
			PlayerPrefs.Save();
			amounts = null;
		}
	}
}
