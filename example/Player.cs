// The host's player: loads a scene and runs typed commands against it (the player's input), printing what
// happens (log lines, sounds played) and, on "show", what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Goon;
using UnityEngine;

namespace Example
{
	public class Player
	{
		public const float FrameTime = 1f / 30f;
		public static readonly string[] Scenes = { "Main Menu", "Prototype", "Samples" };

		readonly TextWriter output;
		string lastLine;
		int repeats;

		public Player(TextWriter output)
		{
			this.output = output;
		}

		// Routes the engine's log here, registers the scenes, loads the first one and runs its first frame.
		public void Start(string scene)
		{
			EngineHost.Log = Print;
			EngineHost.SceneLoader = Build;
			EngineHost.HasScene = Scenes.Contains;
			EngineHost.LoadScene(scene);
			EngineHost.Step(FrameTime);
			Flush();
		}

		static void Build(string name)
		{
			switch (name) {
				case "Main Menu": GameScene.Build(); break;
				case "Prototype": PrototypeScene.Build(); break;
				case "Samples": SamplesScene.Build(); break;
				default: Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); break;
			}
		}

		// Runs one command line; false once the line is "quit".
		public bool Execute(string line)
		{
			string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) return true;
			try {
				switch (words[0]) {
					case "quit": return false;
					case "wait": Wait(Number(words[1])); break;
					case "tap": Tap(words[1]); break;
					case "swipe": Swipe(string.Join(" ", words, 1, Math.Max(words.Length - 3, 1)), Number(words[Math.Max(words.Length, 4) - 2]), Number(words[Math.Max(words.Length, 4) - 1])); break;
					case "click":
						EngineHost.Click(Number(words[1]), Number(words[2]));
						EngineHost.Step(FrameTime);
						break;
					case "type": Type(words[1], line.Trim().Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(2) ?? ""); break;
					case "slide": Slide(words[1], Number(words[2])); break;
					case "scene":
						string name = line.Trim().Substring(5).Trim();
						if (!Scenes.Contains(name)) Print("? no scene " + name);
						else {
							// The scene loads at the end of this frame; its scripts start in the next.
							Application.LoadLevel(name);
							Wait(2 * FrameTime);
						}
						break;
					case "show": Show(); break;
					default: Print("? unknown command " + words[0]); break;
				}
			} catch (IndexOutOfRangeException) {
				Print("? missing argument: " + line.Trim());
			} catch (FormatException) {
				Print("? not a number: " + line.Trim());
			} catch (System.Reflection.TargetInvocationException e) {
				// A script's exception inside a GUI event: logged, as the engine does, and play goes on.
				Print("[exception] " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			} catch (Exception e) {
				Print("[exception] " + e.GetType().Name + ": " + e.Message);
			}
			Flush();
			return true;
		}

		static float Number(string word)
		{
			return float.Parse(word, CultureInfo.InvariantCulture);
		}

		public void Wait(float seconds)
		{
			int frames = Mathf.RoundToInt(seconds / FrameTime);
			for (int i = 0; i < frames; i++) EngineHost.Step(FrameTime);
		}

		// The first active object of that name.
		static GameObject Find(string name)
		{
			return EngineHost.Objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		static T FindControl<T>(string name) where T : Component
		{
			GameObject go = Find(name);
			return go == null ? null : go.GetComponent<T>();
		}

		// A point on the screen for an object: 20 pixels a unit around the screen centre (x right, y up).
		public static Vector2 ScreenPoint(GameObject go)
		{
			Vector3 p = go.transform.position;
			return new Vector2(Screen.width / 2f + p.x * 20, Screen.height / 2f + p.y * 20);
		}

		void Tap(string name)
		{
			dfControl control = FindControl<dfControl>(name);
			if (control != null) {
				if (!control.IsShown) Print("? " + name + " is not shown");
				else control.Tap();
				return;
			}
			GameObject go = Find(name);
			if (go == null || go.GetComponent<Collider>() == null) {
				Print("? nothing to tap named " + name);
				return;
			}
			EngineHost.Press(go, ScreenPoint(go));
			EngineHost.Release(ScreenPoint(go));
		}

		void Swipe(string name, float dx, float dy)
		{
			GameObject go = Find(name);
			if (go == null) {
				Print("? nothing to swipe named " + name);
				return;
			}
			Vector2 from = ScreenPoint(go), to = from + new Vector2(dx, dy);
			EngineHost.Press(go, from);
			EngineHost.Release(to);
		}

		void Type(string name, string text)
		{
			dfTextbox box = FindControl<dfTextbox>(name);
			if (box == null) Print("? no text box named " + name);
			else box.Text = text;
		}

		void Slide(string name, float value)
		{
			dfSlider slider = FindControl<dfSlider>(name);
			if (slider == null) Print("? no slider named " + name);
			else slider.Value = value;
		}

		// Every shown GUI control (panels only group them), then a line on the monster and the units, and the
		// scene's own status lines.
		void Show()
		{
			foreach (GameObject go in EngineHost.Objects)
				foreach (dfControl control in go.GetComponents<dfControl>())
					if (!(control is dfPanel) && control.IsShown && control.Opacity > 0) Print(Describe(control));

			var units = EngineHost.Objects.Where(go => go.activeInHierarchy && go.GetComponent<SwipeChuck>() != null).ToList();
			GameObject monster = Find("Monster");
			if (monster != null || units.Count > 0)
				Print((monster != null ? "Monster at " + Format(monster.transform.position) + "; " : "")
					+ "sheep " + units.Count(u => u.layer == LayerInfo.sheep) + ", people " + units.Count(u => u.layer == LayerInfo.people));

			IEnumerable<string> status = Application.loadedLevelName == "Prototype" ? PrototypeScene.Status()
				: Application.loadedLevelName == "Samples" ? SamplesScene.Status() : Enumerable.Empty<string>();
			foreach (string line in status) Print(line);
		}

		static string Describe(dfControl control)
		{
			string text = control.name;
			if (control is dfLabel label) text += " \"" + OneLine(label.Text) + "\"";
			else if (control is dfTextbox box) text += " \"" + OneLine(box.Text) + "\"" + (box.TextColor != Color.white ? " " + Format(box.TextColor) : "");
			else if (control is dfSlider slider) text += " value " + Format(slider.Value);
			else if (control is dfSprite sprite) text += " [" + sprite.SpriteName + "]";
			else if (control is dfButton) text += " [button]";
			if (control is dfSlicedSprite sliced) text += " fill " + Format(sliced.FillAmount);
			if (control.Opacity < 1) text += " opacity " + Format(control.Opacity);
			if (!control.IsEnabled) text += " (disabled)";
			return text;
		}

		static string OneLine(string text)
		{
			return string.Join(" ", (text ?? "").Split('\n', StringSplitOptions.RemoveEmptyEntries));
		}

		public static string Format(float value)
		{
			return value.ToString("0.##", CultureInfo.InvariantCulture);
		}

		public static string Format(Vector3 v)
		{
			return "(" + Format(v.x) + ", " + Format(v.y) + ", " + Format(v.z) + ")";
		}

		static string Format(Color c)
		{
			return "(color " + Format(c.r) + ", " + Format(c.g) + ", " + Format(c.b) + ")";
		}

		// Prints a line; a line repeated at once (a script logging every frame) is printed once and counted,
		// as a console's collapse does.
		void Print(string line)
		{
			if (line == lastLine) {
				repeats++;
				return;
			}
			Flush();
			output.WriteLine(line);
			lastLine = line;
		}

		void Flush()
		{
			if (repeats > 0) output.WriteLine("  (repeated " + repeats + " more times)");
			repeats = 0;
			lastLine = null;
		}
	}
}
