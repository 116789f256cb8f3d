/*
 * Each test runs as a Play session: it loads the Main Menu scene, types player commands such as
 * "tap", "wait" and "scene" through Run, and checks the printed host log together with objects
 * found by name. The game-services tests check that the first Achievements tap only signs in, and
 * that two debug level clears make the first two leaderboard buttons usable. The terrier tests
 * cover the level-6 achievement, the scenery and fire tests sample positions and light values over
 * many short waits, and the debug-tool tests cover level clearing, data reset and the event
 * tester.
 */
using Goon;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Achievements sign in, then show; leaderboards show when signed in.</summary>
	public class ExtrasGameServices : Play
	{
		[Fact]
		public void AchievementsSignInFirstAndLeaderboardsOpenTheirLevelsBoard()
		{
			Start();
			Run("tap Settings", "tap DebugLevelClear", "tap DebugLevelClear", "tap SettingsBack", "wait 1", "tap HighScores");
			// Before sign-in the leaderboard button is hidden, so the host reports that it cannot
			// tap it.
			Assert.Contains("? Leaderboard1 is not shown", Run("tap Leaderboard1"));

			// The first tap only authenticates, so showAchievements must not appear yet.
			string first = Run("tap Achievements");
			Assert.Contains("[services] authenticate()", first);
			Assert.DoesNotContain("showAchievements", first);
			// The sign-in shows the boards of the open high-score panel at once.
			Assert.True(Find<dfButton>("Leaderboard1").IsShown);
			Assert.True(Find<dfButton>("Leaderboard2").IsEnabled);
			// Once signed in, the same tap opens achievements and does not authenticate again.
			string second = Run("tap Achievements");
			Assert.Contains("[services] showAchievements()", second);
			Assert.DoesNotContain("authenticate", second);

			// Each board button maps to its level's leaderboard with the AllTime span, and
			// Leaderboard3 stays hidden because only two levels were cleared.
			Assert.Contains("[services] showLeaderboard(leaderboard_level_2, AllTime)", Run("tap Leaderboard2"));
			Assert.Contains("[services] showLeaderboard(leaderboard_level_1, AllTime)", Run("tap Leaderboard1"));
			Assert.Contains("? Leaderboard3 is not shown", Run("tap Leaderboard3"));
		}

		[Fact]
		public void OpeningHighScoresAfterSignInShowsTheBoards()
		{
			// Signed in before the scene loads, so only opening the panel can show the boards.
			Start();
			// The sign-in happens on the first load, and "scene Main Menu" then reloads the menu,
			// so the new panel is built while already signed in.
			Run("tap Achievements", "scene Main Menu", "tap Settings", "tap DebugLevelClear", "tap SettingsBack", "wait 1");
			Assert.False(Find<dfButton>("Leaderboard1").IsVisible);
			Run("tap HighScores");
			Assert.True(Find<dfButton>("Leaderboard1").IsShown);
		}
	}

	/// <summary>The terrier of its level spins until tapped, then plays its clip and grants the achievement.</summary>
	public class ExtrasWheresRender : Play
	{
		/// <summary>
		/// The optional command in before runs first; StartLevel6 uses "tap Achievements" to sign
		/// in so the unlock can be printed.
		/// </summary>
		void StartLevel(int level, string before = "")
		{
			Start();
			Run(before);
			Run("tap Settings");
			// i runs from 1 to 5, so five debug clears are made.
			for (int i = 1; i < 6; i++) Run("tap DebugLevelClear");
			Run("tap SettingsBack", "wait 1");
			// Starting from level 1, level - 1 LevelPlus taps reach the level; for 6 that is five
			// taps.
			for (int i = 1; i < level; i++) Run("tap LevelPlus");
			Run("tap Start", "wait 4.6");
		}

		[Fact]
		public void TerrierSpinsThenTappedGrantsAchievementAndLeaves()
		{
			StartLevel(6, "tap Achievements");
			var render = Find("Render");
			Quaternion before = render.transform.rotation;
			// For unit quaternions the dot product is cos(θ/2), so 2·acos(dot) is the turned
			// angle; 90 degrees in 0.5 s is checked to one decimal place.
			Run("wait 0.5");
			// A quarter turn about the leash's axis: the rotation between the two is 90 degrees.
			Assert.Equal(90f, 2 * System.Math.Acos(Quaternion.Dot(before, render.transform.rotation)) * Mathf.Rad2Deg, 1);

			// The tap stops the rotation and starts Spin, but the achievement is not recorded
			// until the wait below.
			Run("tap Terrier");
			Assert.False(render.GetComponent<TerrierLeash>().rotating);
			Assert.True(render.GetComponent<Animation>().IsPlaying("Spin"));
			Assert.False(AchievementData.GetCompleted(SocialIntegration.Achievements.RENDER));
			string printed = Run("wait 2.2");
			Assert.Contains("[services] unlockAchievement(achievement_render, True)", printed);
			Assert.True(AchievementData.GetCompleted(SocialIntegration.Achievements.RENDER));
			Assert.False(render.activeSelf);
			// The object is inactive, so no active object named Terrier is left to tap.
			Assert.Contains("? nothing to tap named Terrier", Run("tap Terrier"));

			// Once earned, the terrier no longer comes back on its level.
			Run("tap Pause", "tap Restart", "wait 4.6");
			Assert.False(render.activeSelf);
		}

		[Fact]
		public void TerrierOnlyOnItsLevelAndGoneOnReset()
		{
			// No Achievements tap is given here, so the session is not signed in.
			StartLevel(6);
			var render = Find("Render");
			Run("tap Pause", "tap Quit", "wait 1");
			Assert.False(render.activeSelf);
			// LevelMinus from level 6 gives level 5, where the render object stays inactive.
			Run("tap LevelMinus", "tap Start", "wait 4.6");
			Assert.Equal(5, GameManager.Level);
			Assert.False(render.activeSelf);
			Assert.False(AchievementData.GetCompleted(SocialIntegration.Achievements.RENDER));
		}
	}

	/// <summary>Fire flicker, swaying waves and clouds, a clip frozen at its start, self-destruction.</summary>
	public class ExtrasScenery : Play
	{
		[Fact]
		public void WavesAndCloudsSwayWindmillFrozenSplashDestroyed()
		{
			Start();
			// The arrays pair by index: Wave 0 must stay within 130 ± 1 on x and Cloud 1 within 40
			// ± 5, each with 0.01 of slack.
			var waves = new[] { Find("Wave 0").transform, Find("Cloud 1").transform };
			float[] origin = { 130, 40 }, radius = { 1, 5 };
			float[] x0 = { waves[0].position.x, waves[1].position.x };
			var seen = new bool[2];
			// 90 waits of 0.034 s make 3.06 s, close to one wave period, so the wave ends near its
			// starting x.
			for (int f = 0; f < 90; f++) {
				Run("wait 0.034");
				for (int i = 0; i < 2; i++) {
					float x = waves[i].position.x;
					Assert.InRange(x, origin[i] - radius[i] - 0.01f, origin[i] + radius[i] + 0.01f);
					if (x != x0[i]) seen[i] = true;
				}
				// The splash still exists after 85 waits and is gone 0.2 s after the loop, where
				// First finds no match and throws.
				if (f == 84) Assert.NotNull(Find("Intro Splash"));
			}
			Assert.True(seen[0] && seen[1]);
			// The wave's period is 3 s.
			Assert.Equal(x0[0], waves[0].position.x, 2);

			// An enabled state with speed 0 and time 0 holds the windmill at the first frame of
			// Spin.
			var spin = Find<Animation>("Windmill")["Spin"];
			Assert.True(spin.enabled);
			Assert.Equal(0f, spin.speed);
			Assert.Equal(0f, spin.time);

			Run("wait 0.2");
			Assert.Throws<System.InvalidOperationException>(() => Find("Intro Splash"));
		}
	}

	/// <summary>The fire of the market's ruins flickers.</summary>
	public class ExtrasFire : Play
	{
		[Fact]
		public void MarketFireFlickersWithinItsRanges()
		{
			Start();
			// The market's ruins, as its collapse shows them, without the monster's 24 s walk there.
			GameObject.Find("Market").transform.Find("Market Ruins").gameObject.SetActive(true);
			var light = Find<Light>("Market Fire");
			Run("wait 0.2");
			var seen = new System.Collections.Generic.HashSet<float>();
			// In every sampled step, intensity stays within 0.5 to 1.5 and range within 5 to 8,
			// and range changes whenever intensity does; Single shows that every change falls on
			// the same step modulo 3.
			for (int f = 0; f < 30; f++) {
				float intensity = light.intensity, range = light.range;
				Run("wait 0.034");
				Assert.InRange(light.intensity, 0.5f, 1.5f);
				Assert.InRange(light.range, 5f, 8f);
				if (light.intensity != intensity) {
					Assert.NotEqual(range, light.range);
					seen.Add(f % 3);
				}
			}
			Assert.Single(seen);
		}
	}

	/// <summary>Reset all data, raise the highest level cleared, the event tester fires once.</summary>
	public class ExtrasDebugTools : Play
	{
		[Fact]
		public void LevelClearRaisesHighestAndResetClearsEverything()
		{
			Start();
			// Each debug clear logs the new highest level cleared.
			Assert.Contains("[log] Highest level cleared incremented to 1", Run("tap Settings", "tap DebugLevelClear"));
			Assert.Contains("[log] Highest level cleared incremented to 2", Run("tap DebugLevelClear"));
			Run("tap SettingsBack", "wait 1", "tap LevelPlus");
			Assert.Equal(2, GameManager.Level);
			// A score and an achievement are saved directly, so the reset has data to clear.
			Scores.SetScore(2, 500);
			AchievementData.SetCompleted(SocialIntegration.Achievements.RENDER);
			AchievementData.SaveDirty();

			Assert.Contains("[log] All data cleared. (Current level set to 1.)", Run("tap Settings", "tap DebugReset"));
			Assert.Equal(0, Scores.HighestLevel);
			Assert.Equal(1, GameManager.Level);
			Assert.Equal(0, Scores.GetScore(2));
			Assert.False(AchievementData.GetCompleted(SocialIntegration.Achievements.RENDER));
			// After the reset the count starts again from zero.
			Assert.Contains("[log] Highest level cleared incremented to 1", Run("tap DebugLevelClear"));
		}

		[Fact]
		public void EventTesterFiresItsEventOnceWhenTicked()
		{
			Start();
			// Loading the scene fires TestEvent once; removing carriage returns lets the two log
			// lines match across platforms.
			string load = Run("scene Main Menu", "wait 0.1");
			Assert.Contains("[log] TestEvent activated.\n[log] TestEvent performing action.", load.Replace("\r", ""));
			var tester = Find<EventTester>("Event Tester");
			var check = Find<dfSprite>("Music Check");
			// The check is hidden so the listener's action can be seen to show it again.
			check.IsVisible = false;
			Example.Kit.Set(tester, "startEvent", true);
			Assert.Contains("TestEvent performing action.", Run("wait 0.034"));
			Assert.True(check.IsVisible);
			// A further 0.2 s prints nothing, so the event fires only once for each time
			// startEvent is set.
			Assert.DoesNotContain("TestEvent", Run("wait 0.2"));

			// With no listener it only says so.
			Example.Kit.Set(tester, "TestEvent", null);
			Example.Kit.Set(tester, "startEvent", true);
			string alone = Run("wait 0.034");
			Assert.Contains("[log] TestEvent activated.", alone);
			Assert.DoesNotContain("performing", alone);
		}
	}
}
