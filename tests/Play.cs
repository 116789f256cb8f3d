using System;
using System.IO;
using System.Linq;
using Example;
using Goon;
using UnityEngine;
using Xunit;

// The scenes share the engine's and the game's static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// A session of the example as a player would run it: fresh saved data, the named scene loaded
	/// by the host, typed commands, and what the host printed.
	/// </summary>
	public abstract class Play : IDisposable
	{
		readonly StringWriter output = new StringWriter();
		readonly string prefs = Path.GetTempFileName();
		protected readonly Player player;

		protected Play()
		{
			EngineHost.PrefsPath = prefs;
			// Static state a previous test may have left: the high-score flag and the achievement progress held in memory.
			ScoreKeeper.hasSetNewHighScore = false;
			AchievementData.ResetAll();
			TimeManager.UnpauseGame();
			// The same spawns and speeds on every run.
			UnityEngine.Random.seed = 1;
			if (PlayGameServices.isSignedIn()) PlayGameServices.signOut();
			GameManager.Level = 1;
			GameManager.Environment = 1;
			player = new Player(output);
		}

		/// <summary>Loads the scene and runs its first frame.</summary>
		protected void Start(string scene = "Main Menu")
		{
			player.Start(scene);
		}

		/// <summary>Runs the commands and returns what they printed.</summary>
		protected string Run(params string[] commands)
		{
			int from = output.GetStringBuilder().Length;
			foreach (string command in commands) player.Execute(command);
			return output.ToString().Substring(from);
		}

		/// <summary>The first active object of that name.</summary>
		protected static GameObject Find(string name)
		{
			return EngineHost.Objects.First(go => go.name == name && go.activeInHierarchy);
		}

		protected static T Find<T>(string name) where T : Component
		{
			return Find(name).GetComponent<T>();
		}

		/// <summary>The active floating score text that shows the text, or null.</summary>
		protected static dfLabel FloatingText(string text)
		{
			return EngineHost.Objects.Where(go => go.activeInHierarchy && go.GetComponent<FloatingText>() != null)
				.Select(go => go.GetComponent<dfLabel>()).FirstOrDefault(label => label.Text == text);
		}

		public void Dispose()
		{
			EngineHost.Unload();
			File.Delete(prefs);
		}
	}
}
