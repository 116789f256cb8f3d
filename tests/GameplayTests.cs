/*
 * Drives the main game scene through scripted commands and checks its start, its walk, its units
 * and its flings against engine state and against the text that Run returns. Each test class
 * derives from Play and calls Start before sending commands such as tap, wait, swipe and show. In
 * the returned text, sounds appear as "[sound] NAME" lines and on-screen controls appear by name,
 * so the asserts search that text. Static state such as GameManager, Scores and SheepCounter is
 * set or read directly to stage each case.
 */
using System.Linq;
using Example;
using Goon;
using UnityEngine;
using Xunit;

namespace Tests
{
	static class Units
	{
		/// <summary>
		/// Returns every object named exactly name that is active in the hierarchy, so a unit under
		/// an inactive parent is left out; the array is empty when nothing matches. Used for
		/// counts, where Find only hands back a single object.
		/// </summary>
		public static GameObject[] Active(string name)
		{
			return EngineHost.Objects.Where(go => go.name == name && go.activeInHierarchy).ToArray();
		}
	}

	// The start control begins the game; the monster emerges; the intro ends; the in-game UI shows.
	public class GameplayStart : Play
	{
		[Fact]
		public void StartBringsTheMonsterOutOfTheWaterAndShowsTheGameUi()
		{
			// Before the tap the scene is in its menu state: the camera target sits on the start
			// marker and the shown text has no monster line.
			Start();
			var camera = Find<CameraTargetGenerator>("Camera Target");
			Assert.Equal(Find("Camera Start").transform.position, camera.GetTarget());
			Assert.DoesNotContain("Monster at", Run("show"));

			// One second after the tap the session flag is already set, but the intro is still
			// running: Pause is not shown, the MonsterMover is disabled and the body is still
			// below y -1.
			string intro = Run("tap Start", "wait 1", "show");
			Assert.True(GameManager.GameSessionRunning);
			Assert.Contains("[sound] MONSTER_EMERGE", intro);
			Assert.Contains("Monster at", intro);
			Assert.DoesNotContain("Pause [button]", intro);
			Assert.Equal(Find("Camera Emerge").transform.position, camera.GetTarget());
			Assert.False(Find<MonsterMover>("Monster").enabled);
			Assert.True(Find("Monster Body").transform.position.y < -1);

			// Five seconds in all end the intro. The mover is now enabled, the body has risen to
			// between -1 and 0.5, and the camera target follows the monster at an offset of (-40,
			// 5, 0).
			string game = Run("wait 4", "show");
			Assert.Contains("Pause [button]", game);
			Assert.Contains("Score \"0\"", game);
			var monster = Find("Monster").transform;
			Assert.True(Find<MonsterMover>("Monster").enabled);
			Assert.True(monster.position.x < 106);
			Assert.InRange(Find("Monster Body").transform.position.y, -1f, 0.5f);
			Assert.Equal(monster.position + new Vector3(-40, 5, 0), camera.GetTarget());
		}
	}

	// The walk along the path, its speed, the mouth timings, stomps and wrecked scenery.
	public class GameplayWalk : Play
	{
		[Fact]
		public void MonsterWalksWrecksScenerySlowsAndRecovers()
		{
			Start();
			// 5.5 s after the tap the intro is over and the mouth is open, so
			// EatPeopleAndSheep.active holds.
			Run("tap Start", "wait 5.5");
			var monster = Find("Monster");
			var controller = monster.GetComponent<MonsterController>();
			Assert.Equal(5f, controller.openMouthDuration);
			Assert.Equal(2f, controller.closeMouthDuration);
			Assert.True(EatPeopleAndSheep.active);

			// The node events fire as the monster passes them: the pier and the market fall.
			monster.transform.position = new Vector3(74, 0, 0);
			// Moving the monster to x 74 takes it past the pier's node. Within 0.2 s come the fall
			// sound, the wreck and a camera shake that leaves the main camera off its local
			// origin.
			string wreck = Run("wait 0.2");
			Assert.Contains("[sound] ENVIRONMENT_BUILDINGFALL", wreck);
			Assert.True(Find("Pier Wreck").activeSelf);
			Assert.NotEqual(Vector3.zero, Find("Main Camera").transform.localPosition);
			Run("wait 0.5");
			Assert.False(Find("Market").transform.Find("Market Intact").gameObject.activeSelf);
			Assert.True(Find("Market Ruins").activeSelf);
			// The roof is checked to three decimal places; the towers' ruins are still off at this
			// point.
			Assert.Equal(6f, Find("Market Roof").transform.position.y, 3);
			Assert.False(Find("Towers").transform.Find("Towers Ruins").gameObject.activeSelf);

			// A sheep eaten slows the walk; it speeds back up over time.
			var mover = monster.GetComponent<MonsterMover>();
			var anim = monster.GetComponent<MonsterAnimation>();
			// Raising the static SheepFed count alone is enough to slow the monster: both the
			// mover speed and the walk animation drop to 0.7 at once.
			GameManager.SheepFed++;
			Assert.Equal(0.7f, mover.Speed, 3);
			Assert.Equal(0.7f, anim.WalkSpeed, 2);
			// A second later the speed sits between 0.75 and 0.85. After a further second the
			// monster has still moved toward lower x and logged steps.
			Run("wait 1");
			Assert.InRange(mover.Speed, 0.75f, 0.85f);
			float x = monster.transform.position.x;
			string walk = Run("wait 1");
			Assert.True(monster.transform.position.x < x);
			Assert.Contains("[sound] MONSTER_STEP", walk);

			// A behaviour index out of range is reported and the walk goes on.
			Assert.Contains("[error] Attempted to set ObjectMover script index out of bounds.", Capture(() => mover.ChangeBehavior(1)));
		}

		/// <summary>
		/// Runs action with EngineHost.Log redirected into a buffer and returns everything logged,
		/// one line per entry. The previous logger is put back in finally, so an action that throws
		/// does not leave later output going to the buffer.
		/// </summary>
		string Capture(System.Action action)
		{
			var log = EngineHost.Log;
			var text = new System.Text.StringBuilder();
			EngineHost.Log = line => text.AppendLine(line);
			try { action(); } finally { EngineHost.Log = log; }
			return text.ToString();
		}
	}

	// Idle spawners scatter units per level; escape spawners send runaways down their paths; units get scared.
	public class GameplaySheeple : Play
	{
		[Fact]
		public void SpawnersPlaceUnitsPerLevelAndSendRunawaysDownEscapePaths()
		{
			// Set before Start, so that four LevelPlus taps can take level 1 to level 5.
			Scores.HighestLevel = 4;
			Start();
			// At level 1 the idle spawners place nine sheep, three people and no black sheep, and
			// sheepInPlay matches the nine.
			Assert.Equal(9, Units.Active("Sheep").Length);
			Assert.Equal(3, Units.Active("Man").Length + Units.Active("Woman").Length);
			Assert.Empty(Units.Active("Black Sheep"));
			Assert.Equal(9, SheepCounter.sheepInPlay);

			// Level 5: four sheep, a black sheep and a person by each idle spawner; the level 1 batch is gone.
			Run("tap LevelPlus", "tap LevelPlus", "tap LevelPlus", "tap LevelPlus", "wait 0.1");
			// Each of the three idle spawners at x 65, 35 and 5 gives four sheep and one black
			// sheep. That makes 3 × 4 = 12 sheep plus 3 black sheep, and sheepInPlay is 15, so
			// black sheep are counted too. Every sheep must lie within 2.5 of one spawner's x.
			Assert.Equal(12, Units.Active("Sheep").Length);
			Assert.Equal(3, Units.Active("Black Sheep").Length);
			Assert.Equal(3, Units.Active("Man").Length + Units.Active("Woman").Length);
			Assert.Equal(15, SheepCounter.sheepInPlay);
			var spawners = new[] { 65f, 35f, 5f };
			Assert.All(Units.Active("Sheep"), u => Assert.Contains(spawners, x => Mathf.Abs(u.transform.position.x - x) <= 2.5f));

			// The houses' spawner starts at game begin.
			Run("tap Start", "wait 5");
			// Runaway sheep appear only once the game starts. The first one follows the first four
			// path nodes in order, plays Run, and is still moving half a second later.
			var runaway = Units.Active("Runaway Sheep");
			Assert.NotEmpty(runaway);
			var nodes = NodeManager.Instance.Nodes;
			Assert.Equal(new[] { nodes[0], nodes[1], nodes[2], nodes[3] }, runaway[0].GetComponent<MoverTargetSequence>().targets);
			Assert.True(runaway[0].GetComponent<Animation>().IsPlaying("Run"));
			var at = runaway[0].transform.position;
			Run("wait 0.5");
			Assert.NotEqual(at, runaway[0].transform.position);
		}

		[Fact]
		public void UnitsNearTheMonsterGetScared()
		{
			Start();
			// With the monster moved to x 85, sheep beyond x 60 count as near and sheep below x 40
			// count as far. First throws if no person stands beyond x 60 at level 1.
			var near = Units.Active("Sheep").Where(u => u.transform.position.x > 60).ToArray();
			var far = Units.Active("Sheep").Where(u => u.transform.position.x < 40).ToArray();
			var person = Units.Active("Man").Concat(Units.Active("Woman")).First(u => u.transform.position.x > 60);
			ObjectReferences.monster.transform.position = new Vector3(85, 0, 0);
			Run("wait 0.2");
			Assert.All(near, u => Assert.True(u.GetComponent<SheepleMoverTarget>().runningAwayNow));
			Assert.All(near, u => Assert.True(u.GetComponent<Animation>().IsPlaying("Run")));
			Assert.All(far, u => Assert.False(u.GetComponent<SheepleMoverTarget>().runningAwayNow));
			Assert.All(far, u => Assert.True(u.GetComponent<Animation>().IsPlaying("Walk")));
			// The near person plays Shocked at 0.2 s and has switched to Run by 0.8 s.
			Assert.True(person.GetComponent<Animation>().IsPlaying("Shocked"));
			Run("wait 0.6");
			Assert.True(person.GetComponent<Animation>().IsPlaying("Run"));
		}
	}

	// A swipe throws a unit; landing, water, the black sheep's return and the crush under the feet.
	public class GameplayFling : Play
	{
		[Fact]
		public void SwipeThrowsAUnitThatLandsOrSwims()
		{
			Start();
			Run("tap Start", "wait 0.6");
			var sheep = Find("Sheep");
			var chuck = sheep.GetComponent<SwipeChuck>();
			var clips = sheep.GetComponent<Animation>();
			float y = sheep.transform.position.y;
			// The combo is raised first so that the landing can be seen to reset it to zero.
			ComboTracker.IncrementComboCounter();
			// A swipe of (0, 100) throws the first Sheep. Within three seconds it lands back at
			// its starting height, plays In Ground and then stays where it is.
			Assert.Contains("[sound] SHEEP_FLING", Run("swipe Sheep 0 100"));
			Assert.True(chuck.IsThrown);
			Assert.True(clips.IsPlaying("Fling Up") || clips.IsPlaying("Fling Down"));
			Assert.Contains("[sound] SHEEP_HITGROUND", Run("wait 3"));
			Assert.False(chuck.IsThrown);
			Assert.Equal(y, sheep.transform.position.y, 3);
			Assert.True(clips.IsPlaying("In Ground"));
			Assert.Equal(0, ComboTracker.ComboCount);
			var landed = sheep.transform.position;
			Run("wait 0.5");
			Assert.Equal(landed, sheep.transform.position);

			// Thrown again toward the monster, it falls in the water and swims.
			Assert.Contains("[sound] SHEEP_SPLASH", Run("swipe Sheep 100 0", "wait 3"));
			Assert.True(chuck.Swimming);
			Assert.True(clips.IsPlaying("Swim"));

			// A person lands and walks on.
			var person = Units.Active("Man").Concat(Units.Active("Woman")).First();
			// A swipe of (0, -100) throws the first active person; after landing it runs on and
			// keeps changing position.
			Run("swipe " + person.name + " 0 -100");
			Assert.Contains("[sound] PERSON_HITGROUND", Run("wait 3"));
			Assert.True(person.GetComponent<Animation>().IsPlaying("Run"));
			var at = person.transform.position;
			Run("wait 0.5");
			Assert.NotEqual(at, person.transform.position);
		}

		[Fact]
		public void BlackSheepTurnsBackAndUnitsUnderFootAreCrushed()
		{
			// Level 5 is reached the same way as in the spawner test, so black sheep are present.
			Scores.HighestLevel = 4;
			Start();
			Run("tap LevelPlus", "tap LevelPlus", "tap LevelPlus", "tap LevelPlus", "tap Start", "wait 0.6");
			var black = Find("Black Sheep");
			// Swiped toward negative x, the black sheep first moves that way; a second later its
			// velocity x is 14, so it is heading back.
			Run("swipe Black Sheep -100 0");
			Assert.True(black.GetComponent<Rigidbody>().velocity.x < 0);
			Run("wait 1");
			Assert.Equal(14f, black.GetComponent<Rigidbody>().velocity.x, 3);

			// Placing the monster right on a far sheep crushes it within 0.1 s: the sheep is
			// deactivated and a Death FX object appears at its old position, and that object is
			// itself switched off 0.6 s later.
			var sheep = Units.Active("Sheep").First(u => u.transform.position.x < 40);
			var at = sheep.transform.position;
			ObjectReferences.monster.transform.position = at;
			Assert.Contains("[sound] SHEEP_DEATH", Run("wait 0.1"));
			Assert.False(sheep.activeSelf);
			var fx = Units.Active("Death FX").First(f => f.transform.position == at);
			Run("wait 0.6");
			Assert.False(fx.activeSelf);
		}
	}
}
