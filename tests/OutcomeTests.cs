/*
 * Checks what feeding the monster leads to: score, combo, belly fill, the win with its saved
 * records and achievements, and the loss at the end of the path. OutcomePlay stages a level-1 game
 * with the mouth open. Tests then move units straight into the mouth with Feed instead of throwing
 * them. AlreadyFed moves the eaten count close to a level's target so that one more sheep wins,
 * and RunFast runs commands at four times speed. Time.timeScale is global, so each helper sets it
 * back to 1 after use.
 */
using System.Linq;
using System.Reflection;
using Goon;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>A level-1 game started from the menu, its intro run at four times speed up to the open mouth.</summary>
	public abstract class OutcomePlay : Play
	{
		protected void StartGame()
		{
			// The menu wait and the intro run at timeScale 4. Resetting the scale to 1 leaves the
			// test's own commands at normal speed.
			Start();
			Time.timeScale = 4;
			Run("wait 0.25", "tap Start", "wait 1.75");
			Time.timeScale = 1;
		}

		/// <summary>Puts that many idle units of the name in the open mouth.</summary>
		protected static void Feed(string name, int count)
		{
			// Moves up to count of the first active units with that name onto the mouth's
			// position; if fewer exist, only those are moved. The list is taken before any unit is
			// moved.
			Vector3 mouth = Find("Mouth").transform.position;
			foreach (var unit in EngineHost.Objects.Where(go => go.name == name && go.activeInHierarchy).Take(count).ToList())
				unit.transform.position = mouth;
		}

		/// <summary>The session as if that many sheep had gone down already (the eaten count, nothing else).</summary>
		protected static void AlreadyFed(int sheep)
		{
			// Writes the private static sheepFed field directly. Assigning GameManager.SheepFed
			// also slows the monster, as the walk test shows, so this write changes the count
			// alone. For example, AlreadyFed(7) followed by one sheep fed makes eight, level 1's
			// target.
			typeof(GameManager).GetField("sheepFed", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, sheep);
		}

		protected string RunFast(params string[] commands)
		{
			// Returns the text of the given commands, run at four times speed.
			Time.timeScale = 4;
			string text = Run(commands);
			Time.timeScale = 1;
			return text;
		}
	}

	public class OutcomeEat : OutcomePlay
	{
		[Fact]
		public void SheepScoresAndFillsPersonCostsAndEnrages()
		{
			StartGame();
			Feed("Sheep", 1);
			// One sheep scores 50 and fills 1/8 of the belly, shown as 0.13, because level 1 needs
			// eight sheep. The body's blend shape and the belly collider grow with it.
			string text = Run("wait 1.2", "show");
			Assert.Contains("MONSTER_SWALLOWSHEEP", text);
			Assert.Contains("Score \"50\"", text);
			var floating = FloatingText("50");
			Assert.True(floating.IsShown);
			Assert.Contains("Fullness [belly_bar] fill 0.13", text);
			Assert.Contains("Combo \"COMBO!\"", text);
			Assert.Equal(1, GameManager.SheepFed);
			Assert.True(Find<SkinnedMeshRenderer>("Monster Body").GetBlendShapeWeight(1) > 0f);
			Assert.Equal(2.625f, Find<SphereCollider>("Belly").radius, 3);

			// Feeds a Man if one is active, otherwise a Woman. The person costs 50, breaks the
			// combo, turns the label and the body red and speeds the walk to 1.5, while the
			// fullness stays at 0.125.
			Feed(EngineHost.Objects.Any(go => go.name == "Man" && go.activeInHierarchy) ? "Man" : "Woman", 1);
			text = Run("wait 1.4", "show");
			Assert.Contains("MONSTER_SWALLOWPERSON", text);
			Assert.Contains("Score \"-50\"", text);
			Assert.Equal(0, ComboTracker.ComboCount);
			Assert.Equal(Color.red, Find<dfLabel>("Combo").Color);
			Assert.Equal(Color.red, Find<SkinnedMeshRenderer>("Monster Body").material.GetColor("_Color"));
			Assert.Equal(1.5f, Find<MonsterAnimation>("Monster").WalkSpeed, 2);
			Assert.Equal(0.125f, Find<dfSlicedSprite>("Fullness").FillAmount, 3);

			// The spent text is switched off and the pool hands it out for the next sheep.
			Assert.False(floating.gameObject.activeSelf);
			Feed("Sheep", 1);
			Run("wait 1.2");
			Assert.Same(floating, FloatingText("50"));
		}

		[Fact]
		public void ComboMultipliesAndShowsItsSprite()
		{
			StartGame();
			// Two sheep in one combo score 50 + 100 = 150, the second at twice the base, and fill
			// 2/8 = 0.25.
			Feed("Sheep", 2);
			string text = Run("wait 1.2", "show");
			Assert.Equal(150, ScoreKeeper.InGameScore);
			Assert.True(FloatingText("100").IsShown);
			Assert.Contains("Combo Sprite [combo_x2]", text);
			Assert.Contains("Fullness [belly_bar] fill 0.25", text);
		}

		[Fact]
		public void ClosedMouthAndEndedGameEatNothing()
		{
			StartGame();
			// 1.6 s at four times speed takes the game past the open mouth, so a sheep moved in is
			// not eaten.
			RunFast("wait 1.6");
			Assert.False(EatPeopleAndSheep.active);
			Feed("Sheep", 1);
			Run("wait 1.2");
			Assert.Equal(0, GameManager.SheepFed);
			Assert.Equal(0, ScoreKeeper.InGameScore);
		}
	}

	public class OutcomeWin : OutcomePlay
	{
		[Fact]
		public void EnoughSheepWinAndTheWinIsSaved()
		{
			StartGame();
			// Eight sheep meet level 1's target and end the session at once. Their combo score is
			// 50 × (1 + 2 + … + 8) = 1800. The time bonus falls between 400 and 440, and their sum
			// is saved as the final score along with three stars.
			Feed("Sheep", 8);
			string text = Run("wait 1.2");
			Assert.Equal(8, GameManager.SheepFed);
			Assert.False(GameManager.GameSessionRunning);
			text = RunFast("wait 2", "show");
			Assert.Contains("MONSTER_ROAR", text);
			long bonus = ScoreKeeper.TimeScore;
			Assert.InRange(bonus, 400, 440);
			Assert.Equal(1800 + bonus, ScoreKeeper.FinalScore);
			Assert.Contains("Time Bonus \"" + bonus + "\"", text);
			Assert.Contains("Game Score \"1800\"", text);
			Assert.Contains("New High Score [new_high_score]", text);
			Assert.Contains("Win Star 3 [star_full]", text);
			Assert.Contains("NextLevel [button]", text);
			Assert.True(Find("Win Monster").activeInHierarchy);
			Assert.Equal(1800 + bonus, Scores.GetScore(1));
			Assert.Equal(3, Scores.GetStars(1));
			Assert.Equal(1, Scores.HighestLevel);
			Assert.Equal(8, AchievementData.GetAmountCompleted(SocialIntegration.Achievements.TASTY));
			Assert.Equal(1, AchievementData.GetAmountCompleted(SocialIntegration.Achievements.QUALITY));
			Assert.Equal(3, AchievementData.GetAmountCompleted(SocialIntegration.Achievements.BRONZE));
		}

		[Fact]
		public void LevelSixteenOpensTheBonusLevels()
		{
			// Levels 1 to 15 are marked complete first. Winning level 16 with 37 + 1 sheep raises
			// HighestLevel to 32, which opens the bonus levels, and offers Continue.
			for (int level = 1; level <= 15; level++) Scores.SetCompleted(level, true);
			StartGame();
			GameManager.Level = 16;
			Assert.Equal(16, GameManager.Level);
			AlreadyFed(37);
			Feed("Sheep", 1);
			string text = RunFast("wait 2.5", "show");
			Assert.Equal(32, Scores.HighestLevel);
			Assert.True(AchievementData.GetCompleted(SocialIntegration.Achievements.VICTORY));
			Assert.Contains("Continue [button]", text);
			Assert.DoesNotContain("NextLevel [button]", text);
		}

		[Fact]
		public void LowerScoreKeepsTheRecordAndLastLevelHasNoNext()
		{
			// The saved 99999 for level 32 beats this win, so both the record and the high-score
			// flag stay untouched. With 41 + 1 sheep fed, the last level shows You Did It and no
			// NextLevel.
			for (int level = 1; level <= 31; level++) Scores.SetCompleted(level, true);
			Scores.SetScore(32, 99999);
			StartGame();
			GameManager.Level = 32;
			AlreadyFed(41);
			Feed("Sheep", 1);
			string text = RunFast("wait 2.5", "show");
			Assert.Equal(99999, Scores.GetScore(32));
			Assert.False(ScoreKeeper.hasSetNewHighScore);
			Assert.Contains("You Did It [you_did_it]", text);
			Assert.DoesNotContain("New High Score", text);
			Assert.DoesNotContain("NextLevel [button]", text);
		}
	}

	public class OutcomeLose : OutcomePlay
	{
		[Fact]
		public void MonsterAtTheLastNodeEndsTheGame()
		{
			StartGame();
			// At x -19.9 the monster is on the last node; half a second later the session has
			// ended and the mouth no longer eats.
			Find("Monster").transform.position = new Vector3(-19.9f, 0, 0);
			Run("wait 0.5");
			Assert.False(GameManager.GameSessionRunning);
			Assert.False(EatPeopleAndSheep.active);
			string text = RunFast("wait 1", "show");
			Assert.Contains("Game Over \"THE MONSTER GOT AWAY HUNGRY\"", text);
			Assert.Contains("LoseRetry [button]", text);
			Assert.DoesNotContain("Win Panel", text);
		}

		[Fact]
		public void LastNodeAfterAWinIsNoLoss()
		{
			StartGame();
			// The win from 7 + 1 sheep ends the session first, so reaching the last node
			// afterwards shows the score screen rather than Game Over.
			AlreadyFed(7);
			Feed("Sheep", 1);
			Run("wait 1.2");
			Assert.False(GameManager.GameSessionRunning);
			Find("Monster").transform.position = new Vector3(-19.9f, 0, 0);
			string text = RunFast("wait 2.5", "show");
			Assert.DoesNotContain("Game Over", text);
			Assert.Contains("Game Score", text);
		}
	}
}
