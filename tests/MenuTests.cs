/*
 * Exercises the main menu flow: level and track selection, settings, high scores, pause, and the
 * panels shown after a win or a loss, checking both static game state and UI controls. MenuPlay
 * holds the helpers these classes share. StartWithCleared stages a session with some levels
 * already cleared and a level chosen, PlayAndWin plays the chosen level through to the win screen,
 * and Shown tells whether a named UI control is displayed. Wins are forced by writing the required
 * sheep count into GameManager, not by feeding units.
 */
using System.Linq;
using Example;
using Goon;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Sessions that start from the main menu, with levels cleared through the debug button.</summary>
	public abstract class MenuPlay : Play
	{
		/// <summary>
		/// Clears the first cleared levels with the settings debug button, then taps LevelPlus
		/// level - 1 times starting from level 1. LevelPlus stops one past the highest cleared
		/// level, as the level-select test shows, so level must not exceed cleared + 1. For
		/// example, StartWithCleared(15, 16) clears 15 levels and taps 15 times.
		/// </summary>
		protected void StartWithCleared(int cleared, int level = 1)
		{
			Start();
			Run("tap Settings");
			for (int i = 0; i < cleared; i++) Run("tap DebugLevelClear");
			Run("tap SettingsBack");
			for (int i = 1; i < level; i++) Run("tap LevelPlus");
		}

		/// <summary>Starts the game, waits for the intro, feeds the sheep needed and waits for the win screen.</summary>
		protected void PlayAndWin()
		{
			// Five seconds cover the intro. Assigning SheepRequiredForVictory then ends the game,
			// and 3.5 s later the win panel is shown. Start must have been called first; back at
			// the menu, the method can be called again for the next level.
			Run("tap Start", "wait 5");
			GameManager.SheepFed = GameManager.SheepRequiredForVictory;
			Run("wait 3.5");
			Assert.True(Find<dfPanel>("Win Panel").IsShown);
		}

		protected static bool Shown(string name)
		{
			// True only when an object of that name is active in the hierarchy and its dfControl
			// reports IsShown, so an active control that is hidden counts as not shown.
			foreach (GameObject go in EngineHost.Objects)
				if (go.name == name && go.activeInHierarchy && go.GetComponent<dfControl>().IsShown) return true;
			return false;
		}
	}

	/// <summary>After a game, retry, next level, main menu and continue; everything resets.</summary>
	public class MenuAfterGame : MenuPlay
	{
		[Fact]
		public void RetryAfterWinStartsTheLevelAfresh()
		{
			Start();
			PlayAndWin();
			// The win leaves the belly bar full. Retry must empty it, reset level, fed count and
			// score, put the wiper back at (0, 40, -50) and remove the win scene and the confetti.
			Assert.Equal(1f, Find<dfSlicedSprite>("Fullness").FillAmount);
			Run("tap Retry", "wait 0.6");
			Assert.False(Shown("Win Panel"));
			Assert.True(GameManager.GameSessionRunning);
			Assert.Equal(1, GameManager.Level);
			Assert.Equal(0, GameManager.SheepFed);
			Assert.Equal(0f, Find<dfSlicedSprite>("Fullness").FillAmount);
			Assert.Equal("0", Find<dfLabel>("Score").Text);
			Assert.Equal(new Vector3(0, 40, -50), Find("Wiper Top").transform.position);
			Assert.DoesNotContain(EngineHost.Objects, go => (go.name == "Win Scene" || go.name == "Confetti") && go.activeInHierarchy);
			// The monster comes out of the water again and the in-game UI returns once it has.
			Assert.True(Find("Monster").transform.position.x > 115);
			Assert.False(Shown("Pause"));
			Run("wait 5");
			Assert.True(Shown("Pause"));

			// A reloaded scene leaves no reset handler on the old scene's objects.
			Run("scene Main Menu");
			// A destroyed Unity object converts to false, so this finds any OnGameReset handler
			// whose OnResetGame target was destroyed along with the previous scene.
			Assert.DoesNotContain(EventManager.Game.OnGameReset.GetInvocationList(), d => d.Target is OnResetGame r && !r);
		}

		[Fact]
		public void MainMenuThenNextLevel()
		{
			Start();
			PlayAndWin();
			// Winning level 1 advances GameManager.Level to 2 even when the player returns to the
			// menu. The test waits 1.6 s before checking the menu at full opacity with the monster
			// gone.
			Run("tap MainMenu", "wait 1.6");
			Assert.Equal(2, GameManager.Level);
			Assert.False(GameManager.GameSessionRunning);
			Assert.DoesNotContain(EngineHost.Objects, go => go.name == "Monster" && go.activeInHierarchy);
			Assert.False(Shown("Win Panel"));
			Assert.Equal(1f, Find<dfPanel>("Main Menu").Opacity);
			Assert.Equal("2", Find<dfLabel>("Level").Text);

			// Winning level 2 from the menu, then tapping NextLevel, starts level 3 directly
			// without passing through the menu.
			PlayAndWin();
			Assert.True(Shown("NextLevel"));
			Run("tap NextLevel", "wait 1.2");
			Assert.Equal(3, GameManager.Level);
			Assert.True(GameManager.GameSessionRunning);
			Assert.False(Shown("Win Panel"));
			Assert.True(Find("Monster").activeSelf);
		}

		[Fact]
		public void LevelSixteenContinuesToTheFirstBonusLevel()
		{
			// Level 16 ends the regular levels. Its win offers Continue instead of NextLevel, and
			// Continue leads to level 17, shown as bonus level 1 (17 - 16).
			StartWithCleared(15, 16);
			PlayAndWin();
			Assert.True(Shown("Continue"));
			Assert.False(Shown("NextLevel"));
			Run("tap Continue", "wait 1.2");
			Assert.Equal(17, GameManager.Level);
			Assert.Equal("BONUS", Find<dfLabel>("Level Caption").Text);
			Assert.Equal("1", Find<dfLabel>("Level").Text);
			Assert.False(Shown("Continue"));
		}

		[Fact]
		public void TheLastLevelHasNoNextAndTheMenuStaysOnIt()
		{
			// With 31 levels cleared, 31 LevelPlus taps reach level 32, the last one. After its
			// win no NextLevel is shown, and the level stays at 32 back at the menu.
			StartWithCleared(31, 32);
			Assert.Equal(32, GameManager.Level);
			PlayAndWin();
			Assert.False(Shown("NextLevel"));
			Run("tap MainMenu", "wait 1.2");
			Assert.Equal(32, GameManager.Level);
		}

		[Fact]
		public void LoseThenRetryAndLoseThenMainMenu()
		{
			Start();
			// The monster reaches the last node about 83 s after the start.
			Run("tap Start", "wait 88", "tap LoseRetry", "wait 0.6");
			Assert.False(Shown("Lose Panel"));
			Assert.True(GameManager.GameSessionRunning);
			Assert.True(Find("Monster").transform.position.x > 115);

			// After the retry the intro again takes five seconds before Pause shows. Another 83 s
			// brings the lose panel, and its main menu button returns to level 1 with the session
			// ended.
			Run("wait 5");
			Assert.True(Shown("Pause"));
			Run("wait 83", "tap LoseMainMenu", "wait 1.6");
			Assert.False(Shown("Lose Panel"));
			Assert.False(GameManager.GameSessionRunning);
			Assert.Equal(1, GameManager.Level);
			Assert.True(Shown("Start"));
			Assert.Equal(1f, Find<dfPanel>("Main Menu").Opacity);
		}

		[Fact]
		public void QuitFromPauseReturnsToTheMenuWithTimeRunning()
		{
			Start();
			var title = Find<dfLabel>("Title");
			// The title is still transparent at 0.9 s and fully shown by 2.1 s.
			Run("wait 0.9");
			Assert.Equal(0f, title.Opacity);
			Run("wait 1.2");
			Assert.Equal(1f, title.Opacity);
			// Quitting from the pause menu must unpause time as well as end the session, so
			// TimeManager.IsPaused is false back at the menu.
			Run("tap Start", "wait 5", "tap Pause", "tap Quit", "wait 1.2");
			Assert.False(TimeManager.IsPaused);
			Assert.False(GameManager.GameSessionRunning);
			Assert.False(Shown("Pause Menu"));
			Assert.False(Shown("In Game"));
			Assert.True(Shown("Start"));
			Assert.Equal(1f, Find<dfPanel>("Main Menu").Opacity);
		}
	}

	/// <summary>Pause stops game time and hides the floating texts; resume brings both back.</summary>
	public class MenuPause : MenuPlay
	{
		[Fact]
		public void PauseStopsTheGameAndResumeGoesOn()
		{
			Start();
			// Feeding one sheep spawns a floating "50" text. Its opacity and the monster's x are
			// sampled right after the pause tap, while the text is still fading.
			Run("tap Start", "wait 5");
			GameManager.SheepFed++;
			Run("wait 0.1");
			var text = FloatingText("50");
			Transform monster = Find("Monster").transform;
			Run("tap Pause");
			float x = monster.position.x, opacity = text.Opacity;
			// For the whole second of pause DeltaTime is zero, so neither value moves, and the
			// text is hidden.
			Run("wait 1");
			Assert.True(TimeManager.IsPaused);
			Assert.Equal(0f, TimeManager.DeltaTime());
			Assert.Equal(x, monster.position.x);
			Assert.Equal(opacity, text.Opacity);
			Assert.False(text.IsShown);
			Assert.True(Shown("Resume"));
			Assert.False(Shown("Pause"));

			// After resume the monster moves toward lower x again and the text carries on fading.
			Run("tap Resume", "wait 0.2");
			Assert.False(TimeManager.IsPaused);
			Assert.True(monster.position.x < x);
			Assert.True(text.Opacity < opacity);
			Assert.True(Shown("Pause"));
			Assert.False(Shown("Resume"));
		}
	}

	/// <summary>Level and track selection on the main menu, and the scene themed after the level.</summary>
	public class MenuLevelSelect : MenuPlay
	{
		[Fact]
		public void LevelButtonsStayWithinTheLevelsOpenAndRethemeTheScene()
		{
			// Two stars for level 2 are saved before the scene starts, so the menu can show them.
			Scores.SetStars(2, 2);
			StartWithCleared(2);
			var minus = Find<dfButton>("LevelMinus");
			var plus = Find<dfButton>("LevelPlus");
			// At level 1 LevelMinus has no effect and is dimmed to half opacity, and the ambient
			// light is level 1's.
			Run("tap LevelMinus");
			Assert.Equal(1, GameManager.Level);
			Assert.Equal(0.5f, minus.Opacity);
			Assert.Equal(1f, plus.Opacity);
			Assert.Equal(new Color(0.5f, 0.5f, 0.6f), RenderSettings.ambientLight);

			// Level 2 shows its two saved stars and switches the sky, building and ruin materials
			// to the dusk look. Only the buildings listed in the level data's buildingIndices are
			// active.
			Run("tap LevelPlus");
			Assert.Equal("2", Find<dfLabel>("Level").Text);
			Assert.Equal(new[] { "star_full", "star_full", "star_empty" }, new[] { 1, 2, 3 }.Select(i => Find<dfSprite>("Menu Star " + i).SpriteName));
			Assert.Equal(new Color(0.6f, 0.4f, 0.3f), RenderSettings.ambientLight);
			Assert.Equal(new Color(1f, 0.6f, 0.3f), Find<MeshRenderer>("Sky").sharedMaterial.GetColor("_Color"));
			Assert.Equal("City Dusk", Find<MeshRenderer>("Building 1").sharedMaterial.mainTexture.name);
			Assert.Equal("Ruins Dusk", ((Material)Kit.Get(Find<CityTextureSwap>("City"), "matDestroyed")).mainTexture.name);
			Assert.Equal(ObjectReferences.CurrentLevelData.buildingIndices.OrderBy(i => i),
				Enumerable.Range(0, 6).Where(i => Shown2("Building " + i)));

			// From level 2, two taps stop at 3, one past the two cleared levels, and LevelPlus is
			// dimmed there.
			Run("tap LevelPlus", "tap LevelPlus");
			Assert.Equal(3, GameManager.Level);
			Assert.Equal(0.5f, plus.Opacity);
			Assert.Equal(1f, minus.Opacity);
			Assert.All(new[] { 1, 2, 3 }, i => Assert.Equal("star_empty", Find<dfSprite>("Menu Star " + i).SpriteName));

			Run("tap TrackPlus", "tap TrackPlus", "tap TrackPlus");
			Assert.Equal("3", Find<dfLabel>("Track").Text);
			Run("tap TrackMinus", "tap TrackMinus", "tap TrackMinus");
			Assert.Equal("1", Find<dfLabel>("Track").Text);
		}

		/// <summary>
		/// Unlike Shown, this needs only an active object of that name.
		/// </summary>
		static bool Shown2(string name)
		{
			return EngineHost.Objects.Any(go => go.name == name && go.activeInHierarchy);
		}

		[Fact]
		public void BonusLevelsShowAsBonus()
		{
			// Bonus levels show level - 16 in yellow under a BONUS caption; stepping back to 16
			// brings back the LEVEL caption and white.
			StartWithCleared(16, 17);
			Assert.Equal("BONUS", Find<dfLabel>("Level Caption").Text);
			Assert.Equal("1", Find<dfLabel>("Level").Text);
			Assert.Equal(Color.yellow, Find<dfLabel>("Level").Color);
			Run("tap LevelMinus");
			Assert.Equal("LEVEL", Find<dfLabel>("Level Caption").Text);
			Assert.Equal("16", Find<dfLabel>("Level").Text);
			Assert.Equal(Color.white, Find<dfLabel>("Level").Color);
		}
	}

	/// <summary>The high scores show score and stars per level, up to the highest level cleared.</summary>
	public class MenuHighScores : MenuPlay
	{
		[Fact]
		public void SavedAndNewScoresShowUpToTheHighestLevelCleared()
		{
			// Saved before Start: level 1 has 1234 points and two stars. With two levels cleared,
			// the list shows rows up to level 2 only.
			Scores.SetScore(1, 1234);
			Scores.SetStars(1, 2);
			StartWithCleared(2, 3);
			Run("tap HighScores");
			Assert.Equal("1234", Find<dfLabel>("HS Score Label 1").Text);
			Assert.Equal(new[] { "star_full", "star_full", "star_empty" }, new[] { 1, 2, 3 }.Select(i => Find<dfSprite>("HS Star 1-" + i).SpriteName));
			Assert.True(Shown("HS Level 2") && Shown("HS Score 2"));
			Assert.False(Shown("HS Level 3") || Shown("HS Score 3"));
			Run("tap HighScoresBack");

			// Winning level 3 adds its row with the newly saved score, while level 1's record
			// stays and level 4's row stays hidden.
			PlayAndWin();
			Run("tap MainMenu", "wait 1.6", "tap HighScores");
			Assert.True(Shown("HS Level 3") && Shown("HS Score 3"));
			Assert.NotEqual("0", Find<dfLabel>("HS Score Label 3").Text);
			Assert.Equal(Scores.GetScore(3).ToString(), Find<dfLabel>("HS Score Label 3").Text);
			Assert.Equal("1234", Find<dfLabel>("HS Score Label 1").Text);
			Assert.False(Shown("HS Level 4"));
		}
	}

	/// <summary>Music and effects toggles, kept across runs; the end music quietens.</summary>
	public class MenuSound : MenuPlay
	{
		[Fact]
		public void TogglesSilenceAndAreKeptAcrossRuns()
		{
			Start();
			// The music plays from the AudioSource on Managers.
			var music = Find<AudioSource>("Managers");
			Run("tap Settings");
			Assert.True(Find<dfSprite>("Music Check").IsShown && Find<dfSprite>("Sfx Check").IsShown);
			Assert.True(music.isPlaying);
			// With both toggles off, no sound line is logged during a game, nor after the menu
			// scene reloads, so the settings outlast the reload. Turning them back on restarts the
			// music and the monster sounds.
			Run("tap MusicToggle", "tap SfxToggle");
			Assert.False(Shown("Music Check") || Shown("Sfx Check"));
			Assert.False(music.isPlaying);
			Assert.DoesNotContain("[sound]", Run("tap SettingsBack", "tap Start", "wait 5"));

			Assert.DoesNotContain("[sound]", Run("scene Main Menu", "wait 0.1"));
			Run("tap Settings");
			Assert.False(Shown("Music Check") || Shown("Sfx Check"));
			Assert.Contains("[sound] Music", Run("tap MusicToggle"));
			Assert.True(Find<AudioSource>("Managers").isPlaying);
			Assert.Contains("[sound] MONSTER_", Run("tap SfxToggle", "tap SettingsBack", "tap Start", "wait 5"));
		}

		[Fact]
		public void EndMusicQuietensUntilTheNextGame()
		{
			Start();
			var music = Find<AudioSource>("Managers");
			PlayAndWin();
			// The win music plays at 0.35 volume, and Retry brings it back to 1.
			Assert.Equal(0.35f, music.volume);
			Run("tap Retry", "wait 0.6");
			Assert.Equal(1f, music.volume);
		}
	}
}
