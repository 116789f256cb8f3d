// Own class of the game: the background music, looping while music is on; the setting is kept in PlayerPrefs.
using UnityEngine;

namespace Goon
{
	/// <summary>
	/// Lives in the game scene beside the AudioSource that plays the music.
	/// </summary>
	[RequireComponent(typeof(AudioSource))]
	public class MusicManager : GoonBehaviour
	{
		const string ON_KEY = "MusicOn";

		static MusicManager instance;

		[InitComponent] AudioSource source;

		public static bool On
		{
			get { return PlayerPrefs.GetInt(ON_KEY, 1) == 1; }
			set
			{
				PlayerPrefs.SetInt(ON_KEY, value ? 1 : 0);
				if (value) {
					instance.source.Play();
				} else {
					instance.source.Stop();
				}
			}
		}

		public static void SetCurrentVolume(float volume)
		{
			instance.source.volume = volume;
		}

		protected override void Awake()
		{
			base.Awake();
			instance = this;
			source.clip = new AudioClip { name = "Music", length = 60f };
			source.loop = true;
		}

		void OnEnable()
		{
			EventManager.Game.OnGameReset += OnGameReset;
		}

		void OnDisable()
		{
			EventManager.Game.OnGameReset -= OnGameReset;
		}

		void Start()
		{
			if (On) {
				source.Play();
			}
		}

		/// <summary>
		/// Leaving the end screen brings the music back to full volume.
		/// </summary>
		void OnGameReset()
		{
			source.volume = 1f;
		}
	}
}
