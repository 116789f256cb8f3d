// Own class of the game: game time, the frame's delta that stops while the game is paused.
using UnityEngine;

namespace Goon
{
	public static class TimeManager
	{
		public enum TimeResource { DEFAULT };

		/// <summary>
		/// One time group, which can be paused on its own. Group 0 (DEFAULT) is the game's time.
		/// </summary>
		public class TimeGroup
		{
			public bool paused;

			public void ResumeGroupTime()
			{
				if (paused) {
					paused = false;
					Time.timeScale = 1f;
					EventManager.Time.OnResumed();
				}
			}
		}

		public static readonly TimeGroup[] Instance = { new TimeGroup() };

		public static bool IsPaused
		{
			get { return Instance[0].paused; }
		}

		public static float DeltaTime()
		{
			return DeltaTime(0);
		}

		public static float DeltaTime(TimeResource resource)
		{
			return DeltaTime((int)resource);
		}

		public static float DeltaTime(int group)
		{
			return Instance[group].paused ? 0f : Time.deltaTime;
		}

		public static void PauseGame()
		{
			Instance[0].paused = true;
			// The engine's time stops too, so animation, physics and timed waits hold while paused.
			Time.timeScale = 0f;
			EventManager.Time.OnPaused();
		}

		public static void UnpauseGame()
		{
			Instance[0].ResumeGroupTime();
		}
	}
}
