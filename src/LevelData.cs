// Own class of the game: the settings of one level, read from LevelData.json beside the program.
using System;
using System.IO;
using System.Text.Json;

namespace Goon
{
	public class LevelData
	{
		/// <summary>
		/// Which speed tiers the units of a level may walk at; one enabled tier is picked at random.
		/// </summary>
		public class SheepleSpeeds
		{
			public bool slow;
			public bool medium;
			public bool fast;
			public bool veryFast;

			public int SpeedsCount
			{
				get { return (slow ? 1 : 0) + (medium ? 1 : 0) + (fast ? 1 : 0) + (veryFast ? 1 : 0); }
			}
		}

		public class EscapeSpawnerData
		{
			public bool isEnabled;
			public float secondsPerSheep;
			public float secondsPerSheepVariance;
			public float secondsPerBlackSheep;
			public float secondsPerBlackSheepVariance;
			public float secondsPerPerson;
			public float secondsPerPersonVariance;
		}

		public class IdleSpawnerData
		{
			public int sheepToSpawn;
			public int blackSheepToSpawn;
			public int peopleToSpawn;
		}

		public int sheepRequiredForVictory;
		public float parTimeForScoring;
		public long oneStarScore;
		public long twoStarScore;
		public long threeStarScore;
		public float monsterSpeedScalar;
		public float monsterOpenMouthDuration;
		public float monsterClosedMouthDuration;
		public int[] buildingIndices;
		public SheepleSpeeds sheepSpeeds;
		public SheepleSpeeds peopleSpeeds;
		public EscapeSpawnerData[] escapeSpawnerData;
		public IdleSpawnerData[] idleSpawnerData;

		static LevelData[] levels;

		/// <summary>
		/// The data of level 1 to 32; the file is read on first use.
		/// </summary>
		public static LevelData ForLevel(int level)
		{
			if (levels == null) {
				string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "LevelData.json"));
				var options = new JsonSerializerOptions { IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip };
				levels = JsonSerializer.Deserialize<LevelData[]>(text, options);
			}
			return levels[level - 1];
		}
	}
}
