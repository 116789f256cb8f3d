// Placeholder art data of the game scene, as the editor's assets would give it: the monster's animator
// controller (states, lengths, root motion, animation events), legacy animation clips, materials, particle
// systems. No meshes or pictures: only what the scripts read.
using UnityEngine;

namespace Example
{
	public static class GameArt
	{
		/// <summary>
		/// The monster: Base layer Nothing (under water) → Emerge (walks out of the water) → Walk (root motion
		/// scaled by the "Speed" float), Stop → Win / Lose; Head layer mouth states; Upper layer Roar.
		/// Animation events go to the monster's scripts by name (MonsterSFX, MonsterFX, MonsterCameraShake).
		/// </summary>
		public static AnimatorController MonsterController()
		{
			var emerge = new AnimatorState("Emerge", 4f) { next = "Walk", rootMotion = new Vector3(-5, 0, 0) };
			emerge.events.Add(new AnimatorEvent("EmergeEvent", 0.1f));
			emerge.events.Add(new AnimatorEvent("PlayEmergeRipple", 0.2f));
			emerge.events.Add(new AnimatorEvent("ShakeEvent", 0.5f));
			emerge.events.Add(new AnimatorEvent("PlayEmergeDrippage", 2f));
			emerge.events.Add(new AnimatorEvent("Shake2Event", 3f));
			var walk = new AnimatorState("Walk", 2f) { loop = true, rootMotion = new Vector3(-1, 0, 0), speedParameter = "Speed" };
			walk.events.Add(new AnimatorEvent("PlayFrontWaterStep", 0.4f));
			walk.events.Add(new AnimatorEvent("StompEvent", 0.5f));
			walk.events.Add(new AnimatorEvent("PlayBackWaterStep", 1.4f));
			walk.events.Add(new AnimatorEvent("StompEvent", 1.5f));
			var win = new AnimatorState("Win", 3f);
			win.events.Add(new AnimatorEvent("RoarEvent", 0.5f));
			var lose = new AnimatorState("Lose", 3f);
			lose.events.Add(new AnimatorEvent("Roar2Event", 0.5f));
			lose.events.Add(new AnimatorEvent("BreatheEvent", 2.5f));
			var baseLayer = new AnimatorLayer("Base") {
				states = { new AnimatorState("Nothing", 1f) { loop = true }, emerge, walk, new AnimatorState("Stop", 0.5f), win, lose },
				transitions = {
					new AnimatorTransition(null, "Emerge", "Emerge"),
					new AnimatorTransition("Stop", "Win", "Win"),
					new AnimatorTransition("Stop", "Lose", "Lose"),
					new AnimatorTransition(null, "Stop", "Stop"),
				},
			};

			var open = new AnimatorState("Mouth Open", 1f) { next = "Mouth Open Idle" };
			open.events.Add(new AnimatorEvent("OpenMouthEvent", 0f));
			var close = new AnimatorState("Mouth Close", 1f) { next = "Mouth Close Idle" };
			close.events.Add(new AnimatorEvent("CloseMouthEvent", 0f));
			var head = new AnimatorLayer("Head") {
				states = { new AnimatorState("Mouth Close Idle", 1f) { loop = true }, open, new AnimatorState("Mouth Open Idle", 1f) { loop = true }, close },
				transitions = { new AnimatorTransition(null, "Open Mouth", "Mouth Open"), new AnimatorTransition(null, "Close Mouth", "Mouth Close") },
			};

			var roar = new AnimatorState("Roar", 2f) { next = "Nothing" };
			roar.events.Add(new AnimatorEvent("RoarEvent", 0.1f));
			roar.events.Add(new AnimatorEvent("SpittleEvent", 0.3f));
			roar.events.Add(new AnimatorEvent("Roar2Event", 0.8f));
			roar.events.Add(new AnimatorEvent("BreatheEvent", 1.5f));
			var upper = new AnimatorLayer("Upper") {
				states = { new AnimatorState("Nothing", 1f) { loop = true }, roar },
				transitions = { new AnimatorTransition(null, "Roar", "Roar") },
			};
			return new AnimatorController { layers = { baseLayer, head, upper } };
		}

		/// <summary>Adds clips to the object's Animation: name, length, name, length... ("*" after a name: looping).</summary>
		public static Animation Clips(GameObject go, params object[] nameLength)
		{
			var animation = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
			for (int i = 0; i < nameLength.Length; i += 2) {
				string name = (string)nameLength[i];
				bool loop = name.EndsWith("*");
				name = name.TrimEnd('*');
				var clip = new AnimationClip { name = name, length = (float)nameLength[i + 1], wrapMode = loop ? WrapMode.Loop : WrapMode.Once };
				animation.AddClip(clip, name);
			}
			return animation;
		}

		public static void SheepClips(GameObject go)
		{
			Clips(go, "Walk*", 1f, "Run*", 0.6f, "Fling Up", 0.8f, "Fling Down", 0.8f, "In Ground", 1f, "On Back", 1f, "Swim*", 1f);
		}

		public static void PeopleClips(GameObject go)
		{
			Clips(go, "Walk*", 1f, "Run*", 0.6f, "Fling1", 0.8f, "Fling2", 0.8f, "Shocked", 0.5f, "Swim*", 1f);
		}

		public static Material Mat(string name)
		{
			return new Material { name = name };
		}

		public static Texture Tex(string name)
		{
			return new Texture2D(256, 256) { name = name };
		}

		public static ParticleSystem Fx(GameObject go, float duration = 1f)
		{
			var fx = go.AddComponent<ParticleSystem>();
			fx.duration = duration;
			fx.loop = false;
			return fx;
		}

		public static Color[] LevelColors(Color a, Color b, Color c)
		{
			return new[] { a, b, c };
		}
	}
}
