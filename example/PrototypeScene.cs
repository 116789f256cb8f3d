// The prototype scene ("Prototype") as its scene file would load it: the prototype's scripts (src/Prototype)
// placed on objects, their serialized fields set and the GUI kit's event bindings made. Placeholder art only.
using System;
using System.Collections.Generic;
using System.Linq;
using Goon;
using Goon.Prototype;
using UnityEngine;
using static Example.Kit;

namespace Example
{
	public static class PrototypeScene
	{
		/// <summary>
		/// Which track mover drives the monster: MoveOnTrackSlowable (the scene's default),
		/// MoveOnTrackSlowableAccel or MoveOnTrackStunnable. All three are on the monster; the others are off.
		/// </summary>
		public static Type Mover = typeof(MoveOnTrackSlowable);

		// The monster walks x 0 → 20 over 10 travel units (2 per unit), on the ground at y 0.
		public static readonly AnimationCurve TrackX = AnimationCurve.Linear(0, 0, 10, 20);
		public static readonly AnimationCurve TrackY = AnimationCurve.Linear(0, 0, 10, 0);

		public static void Build()
		{
			EngineHost.BeginLoad();

			// The game manager and its screen: count, win and lose texts.
			var ui = Obj("UI");
			Add<dfPanel>(ui);
			var manager = Obj("GameManager");
			var count = Add<dfTextbox>(Obj("CountText", ui.transform), "Text", "Feed the monster 2 sheep!");
			var win = Add<dfTextbox>(Obj("WinText", ui.transform), "Text", "YOU WIN!", "IsVisible", false);
			var lose = Add<dfTextbox>(Obj("LoseText", ui.transform), "Text", "YOU LOSE...", "IsVisible", false);

			// The ground, and the monster with its three track movers (one on), its mouth and its head.
			Add<BoxCollider>(Obj("Ground", null, 0, -0.5f, 0, LayerInfo.ground), "size", new Vector3(200, 1, 200));
			var monster = Obj("Monster");
			var slowable = Add<MoveOnTrackSlowable>(monster, "movementX", TrackX, "movementY", TrackY);
			var accel = Add<MoveOnTrackSlowableAccel>(monster, "movementX", TrackX, "movementY", TrackY, "minSlow", 0.2f, "accel", 0.1f, "slowPerSheep", 0.4f);
			var stunnable = Add<MoveOnTrackStunnable>(monster, "movementX", TrackX, "movementY", TrackY, "stunTimeInSeconds", 1.5f);
			slowable.enabled = Mover == typeof(MoveOnTrackSlowable);
			accel.enabled = Mover == typeof(MoveOnTrackSlowableAccel);
			stunnable.enabled = Mover == typeof(MoveOnTrackStunnable);
			Clip(Add<Animation>(monster), "MouthOpen", 0.5f);
			var mouth = Obj("Mouth", monster.transform, 1.5f, 3, 0);
			Add<BoxCollider>(mouth, "isTrigger", true, "size", new Vector3(3, 3, 8));
			Add<ProtoEatSheep>(mouth);
			Add<ProtoEatPeople>(mouth);
			var head = Obj("Head", monster.transform, -1.5f, 5.5f, 0);
			Add<BoxCollider>(head, "size", new Vector3(3, 2, 8));
			Add<MonsterHead>(head);
			Add<MouthCollide>(head);
			Add<MonsterMouthAnim>(monster, "mouthTimings", new[] { new ValuePair { a = 2, b = 1.5f }, new ValuePair { a = 1, b = 1 } }, "mixingTransform", head.transform);

			Add<ProtoGameManager>(manager, "sheepFeedGoalInitial", 2, "maxTravelUnitsInitial", 10f,
				"slowGameMode", slowable, "textCount", count, "textWin", win, "textLose", lose);
			var gm = manager.GetComponent<ProtoGameManager>();
			Add<FollowObjectX>(Obj("Main Camera", null, 0, 5, -15), "target", monster.transform);

			// Sheep and a person to throw: kinematic until flicked, on the sheep and people layers.
			var sheep = new[] { Unit("Sheep1", 6, LayerInfo.sheep), Unit("Sheep2", 12, LayerInfo.sheep) };
			Unit("Person1", 9, LayerInfo.people);

			// The screen's results: medal, win/lose texts, the eat bar.
			Add<DisplayScoreRating>(Add<dfTextbox>(Obj("RatingText", ui.transform), "IsVisible", false).gameObject,
				"bronzeValue", 0, "silverValue", 1, "goldValue", 2,
				"bronzeColor", new Color(0.8f, 0.5f, 0.2f), "silverColor", new Color(0.75f, 0.75f, 0.75f), "goldColor", new Color(1, 0.84f, 0));
			Add<DisplaySuccessOrFailure>(Obj("EndTexts", ui.transform), "winText", win, "loseText", lose);
			var bar = Obj("EatBar", ui.transform);
			Add<dfSlicedSprite>(bar, "SpriteName", "eat-bar", "FillAmount", 0f);
			Add<ProtoSheepEatBar>(bar);

			// Buttons: start (toggles the walk), reset, and loading levels by name.
			Button(ui, "StartButton", gm, "StartPressed");
			Button(ui, "ResetButton", gm, "ResetGame");
			Button(ui, "LoadMainMenu", gm, "LoadMainMenu");
			var samples = Button(ui, "LoadSamples", null, null);
			samples.Bind("Click", Add<ProtoLoadLevel>(samples.gameObject, "level", "Samples"), "Load");
			var reload = Button(ui, "ReloadPrototype", null, null);
			reload.Bind("Click", Add<ProtoLoadLevel>(reload.gameObject, "level", "Prototype"), "Load");

			// Tuning: the physics fields and their apply button, laser sheep on and off, the lerp slider.
			var physics = Obj("PhysicsPanel", ui.transform);
			Add<dfPanel>(physics);
			var adjustor = Add<PhysicsAdjustor>(physics,
				"tbGravity", Add<dfTextbox>(Obj("GravityField", physics.transform), "Text", "-9.81"),
				"tbBase", Add<dfTextbox>(Obj("BaseSpeedField", physics.transform), "Text", "14"),
				"tbScale", Add<dfTextbox>(Obj("SpeedScaleField", physics.transform), "Text", "1"),
				"tbDrag", Add<dfTextbox>(Obj("DragField", physics.transform), "Text", "0.2"));
			Button(physics, "ApplyPhysicsButton", adjustor, "UpdateFields");
			var laserOn = Button(ui, "LaserOnButton", null, null);
			var laserOff = Button(ui, "LaserOffButton", null, null);
			foreach (var s in sheep) {
				laserOn.Bind("Click", s.GetComponent<LaserSheep>(), "TurnOnLaser");
				laserOff.Bind("Click", s.GetComponent<LaserSheep>(), "TurnOffLaser");
			}
			var slider = Obj("LerpSlider", ui.transform);
			Add<dfSlider>(slider);
			var lerp = Add<LerpTest>(slider, "A", 2f, "B", 6f);
			slider.GetComponent<dfSlider>().Bind("ValueChanged", lerp, "OnSliderValueChanged");

			// Mouth clips: one opened by a tap (closes after 5 s), one that also reopens on its own; a clip set up
			// on layer 10.
			TapMonster("TapMonster", -10, false);
			TapMonster("CyclingMonster", -20, true);
			var animTime = Obj("AnimTimeMonster", null, -30, 0, 20);
			Clip(Add<Animation>(animTime), "MouthOpen", 0.5f);
			Add<SetAnimTime>(animTime, "animName", "MouthOpen");

			// The number columns, the animation-length log, the escape movement test.
			var rng = Obj("RNGPanel", ui.transform);
			Add<dfPanel>(rng);
			Add<RNGTest>(rng, "label1", Add<dfLabel>(Obj("SeededLabel", rng.transform)), "label2", Add<dfLabel>(Obj("UnseededLabel", rng.transform)));
			var tester = Obj("AnimLengthTester", null, -40, 0, 20);
			Add<Animator>(tester).controller = new AnimatorController { layers = { new AnimatorLayer("Base Layer") {
				states = { new AnimatorState("Idle", 2f) { next = "Roar" }, new AnimatorState("Roar", 1.25f) { next = "Idle" } } } } };
			Add<TestAnimationLength>(tester, "layer", 0);
			Add<TestEscapeMovement>(Obj("EscapeTester", null, 0, 0, -20), "escapeVelocityMin", 1f, "escapeVelocityMax", 3f);

			EngineHost.EndLoad();
		}

		static dfButton Button(GameObject parent, string name, Component target, string method)
		{
			var button = Add<dfButton>(Obj(name, parent.transform));
			if (target != null) button.Bind("Click", target, method);
			return button;
		}

		static void Clip(Animation animation, string name, float length)
		{
			animation.AddClip(new AnimationClip { name = name, length = length, wrapMode = WrapMode.ClampForever }, name);
		}

		static GameObject Unit(string name, float x, int layer)
		{
			var unit = Obj(name, null, x, 0.6f, 0, layer);
			Add<Rigidbody>(unit, "isKinematic", true);
			Add<SphereCollider>(unit);
			Add<Flickable>(unit);
			if (layer == LayerInfo.sheep) {
				Add<ProtoSwipeChuckTester>(unit);
				Add<LaserSheep>(unit);
			} else {
				Add<SwipeChuck>(unit);
			}
			return unit;
		}

		static void TapMonster(string name, float x, bool cycle)
		{
			var monster = Obj(name, null, x, 0, 20);
			Add<BoxCollider>(monster, "size", new Vector3(3, 6, 3));
			Clip(Add<Animation>(monster), "MouthOpen", 0.5f);
			var eater = Obj(name + "Mouth", monster.transform, 1.5f, 3, 0);
			Add<PlayAnimOnTouch>(monster, "mixingTransform", eater.transform, "sheepEater", Add<BoxCollider>(eater, "size", new Vector3(2, 2, 2)),
				"cycle", cycle, "period", cycle ? 1f : 5f, "period2", 2f);
		}

		/// <summary>
		/// What "show" adds for this scene: the game's counts and travel, each unit, the mouths, the tuning values.
		/// </summary>
		public static IEnumerable<string> Status()
		{
			yield return "travel " + Player.Format(ProtoGameManager.TravelUnits) + " of " + Player.Format(ProtoGameManager.MaxTravelUnits)
				+ "; sheep fed " + ProtoGameManager.SheepFed + ", people fed " + ProtoGameManager.PeopleFed
				+ "; head caught " + Get(UnityEngine.Object.FindObjectOfType<MouthCollide>(), "testScore");
			foreach (var chuck in UnityEngine.Object.FindObjectsOfType<SwipeChuck>()) {
				var body = chuck.GetComponent<Rigidbody>();
				yield return chuck.name + " at " + Player.Format(chuck.transform.position) + (chuck.IsThrown ? " thrown, velocity " + Player.Format(body.velocity) : "")
					+ ", drag " + Player.Format(body.drag) + (body.useGravity ? "" : ", no gravity");
			}
			foreach (var anim in UnityEngine.Object.FindObjectsOfType<Animation>()) {
				var clip = anim["MouthOpen"];
				yield return anim.name + " MouthOpen " + (clip.enabled ? "playing at speed " + Player.Format(clip.speed) + ", time " + Player.Format(clip.time) : "stopped")
					+ ", layer " + clip.layer + (anim.GetComponent<PlayAnimOnTouch>() != null ? ", eater " + (anim.transform.GetChild(0).GetComponent<Collider>().isTrigger ? "open" : "closed") : "");
			}
			yield return "lerp C " + Player.Format(UnityEngine.Object.FindObjectOfType<LerpTest>().C) + "; gravity " + Player.Format(Physics.gravity.y)
				+ "; escape tester at x " + Player.Format(GameObject.Find("EscapeTester").transform.position.x)
				+ "; camera at x " + Player.Format(GameObject.Find("Main Camera").transform.position.x);
		}
	}
}
