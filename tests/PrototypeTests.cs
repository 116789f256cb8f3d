/*
 * Covers the prototype scene and the samples scene. On the prototype side that means the start,
 * win, lose and reset flow, the medal rating, the other movers, the tuning fields and the mouth
 * rigs; on the samples side, the sprite-packer samples. xUnit builds a new instance for each test,
 * so a constructor that calls Start loads a fresh scene for every test. PrototypeScene.Mover is
 * static and picks the mover type the Prototype scene gets, so PrototypeMoverTests sets it before
 * Start and puts the default back in Dispose. Physics.gravity is likewise global and is reset
 * before each tuning test.
 */
using System;
using System.Linq;
using Example;
using Goon;
using Goon.Prototype;
using UnityEngine;
using Xunit;

namespace Tests
{
	// The prototype game, with the scene's default mover.
	public class PrototypeGameTests : Play
	{
		public PrototypeGameTests() { Start("Prototype"); }

		[Fact]
		public void FeedingTheGoalWinsWithAMedalAndResetClearsIt()
		{
			// Sheep1 and Person1 are thrown back at the monster a second after it starts walking.
			// Both are eaten, which fills the bar to one half, and the camera's x follows the
			// monster.
			string text = Run("tap StartButton", "wait 1", "swipe Sheep1 -100 0", "wait 1.5", "swipe Person1 -100 0", "wait 1.5");
			Assert.Contains("Monster movement started.", text);
			Assert.Equal(1, ProtoGameManager.SheepFed);
			Assert.Equal(1, ProtoGameManager.PeopleFed);
			Assert.Equal(0.5f, Find<dfSlicedSprite>("EatBar").FillAmount);
			Assert.InRange(ProtoGameManager.TravelUnits, 1.5f, 3f);
			Assert.Equal(Find("Monster").transform.position.x, Find("Main Camera").transform.position.x);

			// The second sheep reaches the goal: the game is won with a SILVER rating and travel
			// stops, so TravelUnits is unchanged a second later.
			text = Run("swipe Sheep2 -100 0", "wait 2", "show");
			Assert.Contains("[log] Game won!", text);
			Assert.DoesNotContain("Game lost", text);
			Assert.Contains("WinText \"YOU WIN!\"", text);
			Assert.Contains("RatingText \"SILVER\"", text);
			Assert.DoesNotContain("LoseText", text);
			float travel = ProtoGameManager.TravelUnits;
			Run("wait 1");
			Assert.Equal(travel, ProtoGameManager.TravelUnits);

			// ResetButton clears the texts and the counts and brings travel back close to zero.
			text = Run("tap ResetButton", "wait 0.1", "show");
			Assert.Contains("[log] Game reset.", text);
			Assert.DoesNotContain("WinText", text);
			Assert.DoesNotContain("RatingText", text);
			Assert.Equal(0, ProtoGameManager.SheepFed + ProtoGameManager.PeopleFed);
			Assert.InRange(ProtoGameManager.TravelUnits, 0f, 0.2f);
		}

		[Fact]
		public void WalkingPastTheEndLosesAndLoadingLevelsByName()
		{
			// Until StartButton is tapped, nothing about the game is logged and the monster has
			// not travelled.
			Assert.DoesNotContain("Game", Run("wait 1"));
			Assert.Equal(0f, ProtoGameManager.TravelUnits);

			// Walking for 10.5 s without feeding takes the monster to x 20 and loses the game.
			string text = Run("tap StartButton", "wait 10.5", "show");
			Assert.Contains("[log] Game lost...", text);
			Assert.Contains("LoseText \"YOU LOSE...\"", text);
			Assert.DoesNotContain("WinText", text);
			Assert.Equal(20f, Find("Monster").transform.position.x);

			// Pressing start again stops the walk; once more starts it from the track's start.
			text = Run("tap StartButton", "wait 0.5", "tap StartButton", "wait 0.5", "show");
			Assert.Contains("Monster movement ended", text);
			Assert.Contains("Game reset.", text);
			Assert.DoesNotContain("LoseText", text);
			Assert.InRange(Find("Monster").transform.position.x, 0.5f, 1.5f);

			// A name the build lacks keeps the scene; a reload starts a fresh game, not a lost one.
			GameObject monster = Find("Monster");
			// Kit.Set replaces the private level name. A name the build lacks logs an error and
			// leaves the same Monster object in place, while the real name reloads the scene with
			// a new Monster and no loss carried over.
			Kit.Set(Find<ProtoLoadLevel>("ReloadPrototype"), "level", "Prototyp");
			text = Run("tap StartButton", "wait 10.5", "tap ReloadPrototype", "wait 0.1");
			Assert.Contains("[error] Level 'Prototyp' couldn't be loaded", text);
			Assert.Same(monster, Find("Monster"));
			Kit.Set(Find<ProtoLoadLevel>("ReloadPrototype"), "level", "Prototype");
			text = Run("tap ReloadPrototype", "wait 0.5", "show");
			Assert.NotSame(monster, Find("Monster"));
			Assert.DoesNotContain("Game lost", text);
			Assert.DoesNotContain("LoseText", text);

			Run("tap LoadSamples", "wait 0.1");
			Assert.Equal("Samples", Application.loadedLevelName);
			Assert.NotNull(Find("ClickMe"));
		}

		[Fact]
		public void MedalFollowsTheNetScore()
		{
			// Two sheep and no people rate GOLD under the scene's own thresholds. With silver and
			// gold set to 3 and 4 and the game reset, three people against two sheep give a
			// negative net score, rated NOOB in black.
			Run("tap StartButton", "wait 1", "swipe Sheep1 -100 0", "wait 3", "swipe Sheep2 -100 0", "wait 2");
			Assert.Equal("GOLD", Find<dfTextbox>("RatingText").Text);
			Kit.Set(Find<DisplayScoreRating>("RatingText"), "silverValue", 3);
			Kit.Set(Find<DisplayScoreRating>("RatingText"), "goldValue", 4);
			Run("tap ResetButton", "wait 0.1");
			Assert.False(Find<dfTextbox>("RatingText").IsVisible);
			Find<ProtoGameManager>("GameManager").AddPeople(3);
			Find<ProtoGameManager>("GameManager").AddSheep(2);
			Run("wait 0.1");
			Assert.Equal("NOOB", Find<dfTextbox>("RatingText").Text);
			Assert.Equal(Color.black, Find<dfTextbox>("RatingText").TextColor);
		}
	}

	// The accelerating and the stunnable movers.
	public class PrototypeMoverTests : Play, IDisposable
	{
		/// <summary>
		/// Runs after each test in this class and sets the static mover type back to
		/// MoveOnTrackSlowable. Tests that start the Prototype scene later therefore do not inherit
		/// the accelerating or the stunnable mover.
		/// </summary>
		public new void Dispose()
		{
			PrototypeScene.Mover = typeof(MoveOnTrackSlowable);
			base.Dispose();
		}

		[Fact]
		public void AccelMoverSlowsPerSheepAndRecovers()
		{
			PrototypeScene.Mover = typeof(MoveOnTrackSlowableAccel);
			Start("Prototype");
			Run("tap StartButton", "wait 1");
			// Before any sheep is fed, this mover covers about one unit per second.
			Assert.InRange(ProtoGameManager.TravelUnits, 0.95f, 1.05f);
			Run("swipe Sheep1 -100 0", "wait 1.5");
			Assert.Equal(1, ProtoGameManager.SheepFed);
			float before = ProtoGameManager.TravelUnits;
			Run("wait 1");
			// Speed 0.6 after the sheep, climbing by 0.1 a second.
			Assert.InRange(ProtoGameManager.TravelUnits - before, 0.7f, 0.85f);
		}

		[Fact]
		public void StunnableMoverStopsForTheStunTime()
		{
			PrototypeScene.Mover = typeof(MoveOnTrackStunnable);
			Start("Prototype");
			string text = Run("tap StartButton", "wait 1", "swipe Sheep1 -100 0", "wait 1");
			// While the monster is stunned, travel stays put for 0.4 s and then resumes, and the
			// monster's x stays at twice TravelUnits.
			Assert.Contains("Monster is stunned! (Fed sheep)", text);
			float stunned = ProtoGameManager.TravelUnits;
			Run("wait 0.4");
			Assert.Equal(stunned, ProtoGameManager.TravelUnits);
			Run("wait 1.5");
			Assert.True(ProtoGameManager.TravelUnits > stunned + 0.5f);
			Assert.Equal(ProtoGameManager.TravelUnits * 2, Find("Monster").transform.position.x, 3);
		}
	}
}

namespace Tests
{
	// The prototype's tuning controls and test scripts.
	public class PrototypeTuningTests : Play
	{
		public PrototypeTuningTests()
		{
			// Gravity is global and one test here sets it to -5 and then -7, so every test starts
			// from the standard value.
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Start("Prototype");
		}

		[Fact]
		public void PhysicsFieldsLaserAndLerpTuneTheSheep()
		{
			// Apply reads the fields in turn. Gravity -5 and drag 0.6 reach both sheep, and a
			// swipe of Sheep2 with base speed 20 and scale 0.5 gives a velocity of (10, 10, 0).
			Run("type GravityField -5", "type BaseSpeedField 20", "type SpeedScaleField 0.5", "type DragField 0.6", "tap ApplyPhysicsButton");
			Assert.Equal(-5f, Physics.gravity.y);
			Assert.Equal(0.6f, Find<Rigidbody>("Sheep1").drag);
			Assert.Equal(0.6f, Find<Rigidbody>("Sheep2").drag);
			Run("swipe Sheep2 100 0");
			Assert.Equal(new Vector3(10, 10, 0), Find<Rigidbody>("Sheep2").velocity);

			// A field that is no number stops the fields after it.
			string text = Run("type SpeedScaleField x", "type DragField 0.1", "type GravityField -7", "tap ApplyPhysicsButton");
			// Gravity, read before the bad speed scale, is still applied. The drag comes after it
			// and stays at 0.6 until valid fields are applied again.
			Assert.Contains("FormatException", text);
			Assert.Equal(-7f, Physics.gravity.y);
			Assert.Equal(0.6f, Find<Rigidbody>("Sheep1").drag);
			Run("type SpeedScaleField 1", "type DragField 0.2", "type BaseSpeedField 14", "tap ApplyPhysicsButton");
			Assert.Equal(0.2f, Find<Rigidbody>("Sheep1").drag);

			// The laser turns gravity off on both sheep, and turning it off turns gravity back on.
			Run("tap LaserOnButton");
			Assert.False(Find<Rigidbody>("Sheep1").useGravity || Find<Rigidbody>("Sheep2").useGravity);
			Run("tap LaserOffButton");
			Assert.True(Find<Rigidbody>("Sheep1").useGravity && Find<Rigidbody>("Sheep2").useGravity);

			Run("slide LerpSlider 0.25");
			Assert.Equal(3f, Find<LerpTest>("LerpSlider").C);
			Run("slide LerpSlider 1");
			Assert.Equal(6f, Find<LerpTest>("LerpSlider").C);
		}

		[Fact]
		public void MouthClipsOpenAndCloseOnTheirTimes()
		{
			// Each rig owns a MouthOpen state. AnimTimeMonster's state is set up enabled on layer
			// 10, at full weight and clamped forever. The mouth colliders act as triggers only
			// while their mouth is open.
			AnimationState tapped = Find<Animation>("TapMonster")["MouthOpen"], cycling = Find<Animation>("CyclingMonster")["MouthOpen"];
			AnimationState looping = Find<Animation>("Monster")["MouthOpen"], set = Find<Animation>("AnimTimeMonster")["MouthOpen"];
			Collider tapEater = Find<Collider>("TapMonsterMouth"), cycleEater = Find<Collider>("CyclingMonsterMouth");
			Assert.Equal(2, tapped.layer);
			Assert.Equal(2, looping.layer);
			Assert.True(set.enabled && set.layer == 10 && set.weight == 1 && set.wrapMode == WrapMode.ClampForever);

			// A tap logs OnTap and plays the tap mouth forward at speed 1, turning its collider
			// into a trigger; the cycling mouth is still closed.
			Assert.Contains("[log] OnTap", Run("tap TapMonster", "wait 0.1"));
			Assert.True(tapped.enabled && tapped.speed == 1 && tapEater.isTrigger);
			Assert.False(cycleEater.isTrigger);
			Run("wait 2.1");
			// The looping mouth opens after 2 s, the cycling one after 2 s and closes 1 s later.
			Assert.True(looping.enabled && looping.speed == 1);
			Assert.True(cycling.speed == 1 && cycleEater.isTrigger);
			Run("wait 1.2");
			Assert.True(cycling.speed == -1 && !cycleEater.isTrigger);
			Run("wait 0.4");
			Assert.Equal(-1, looping.speed);
			Run("wait 1.5");
			// 1 s closed on the second pair, then the first pair again.
			Assert.Equal(1, looping.speed);
			Assert.True(tapped.speed == -1 && !tapEater.isTrigger);
			Assert.True(cycleEater.isTrigger);

			// A second tap while the mouth is open keeps it open for its own period.
			Run("tap TapMonster", "wait 3", "tap TapMonster", "wait 2.5");
			Assert.True(tapped.speed == 1 && tapEater.isTrigger);
		}
	}

	// The samples scene.
	public class PrototypeSamplesTests : Play
	{
		public PrototypeSamplesTests() { Start("Samples"); }

		[Fact]
		public void ClickMeDispatchesToItsListeners()
		{
			// A click at (512, 384) reaches ClickMe's listener with "hello", and one at (100, 100)
			// reaches no listener.
			Assert.Contains("[log] click: hello", Run("click 512 384"));
			Assert.DoesNotContain("click:", Run("click 100 100"));
		}

		[Fact]
		public void SpritePackerSamplesBringTheirHelpers()
		{
			// Each sample object carries its helper, except TPMeshTextureNoHelperEx, which must
			// have none. Every type in SamplesScene.SpritePackerSamples must be found on an object
			// named after that type.
			Assert.NotNull(Find<TPHelper>("TPMeshTextureEx"));
			Assert.NotNull(Find<TPHelper>("TPSkinnedMeshTextureEx"));
			Assert.NotNull(Find<TPMeshTextureNoHelperEx>("TPMeshSpriteAnimationEx"));
			Assert.Null(Find<TPHelper>("TPMeshTextureNoHelperEx"));
			Assert.Equal(TPFlags.none, Find<TPSpriteTextureEx>("TPSpriteTextureEx").flags);
			foreach (Type type in SamplesScene.SpritePackerSamples)
				Assert.NotNull(Find(type.Name).GetComponent(type));
		}
	}
}
