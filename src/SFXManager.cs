// Own class of the game: the sound effects, played by name through one AudioSource; the on/off setting is kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Goon
{
	public static class SFXManager
	{
		public enum SFX
		{
			MONSTER_BREATHING, MONSTER_CLOSEMOUTH, MONSTER_EMERGE, MONSTER_OPENMOUTH, MONSTER_ROAR, MONSTER_ROAR2,
			MONSTER_STEP, MONSTER_SWALLOWPERSON, MONSTER_SWALLOWSHEEP,
			SHEEP_DEATH, SHEEP_FLING, SHEEP_HITGROUND, SHEEP_IDLE, SHEEP_SPLASH,
			PERSON_DEATH, PERSON_FLINGF, PERSON_FLINGM, PERSON_HITGROUND, PERSON_IDLEF, PERSON_IDLEM, PERSON_SPLASH,
			ENVIRONMENT_BUILDINGFALL, ENVIRONMENT_CITYCHAOS
		};

		const string ON_KEY = "SFXOn";
		const float CLIP_LENGTH = 1f;

		/// <summary>
		/// Blank placeholder clips, one per sound, named after it.
		/// </summary>
		static readonly Dictionary<SFX, AudioClip> clips = MakeClips();
		static AudioSource source;

		static Dictionary<SFX, AudioClip> MakeClips()
		{
			var made = new Dictionary<SFX, AudioClip>();
			foreach (SFX sfx in Enum.GetValues(typeof(SFX))) {
				made[sfx] = new AudioClip { name = sfx.ToString(), length = CLIP_LENGTH };
			}
			return made;
		}

		/// <summary>
		/// The source lives on an object of its own in the current scene, made on first use.
		/// </summary>
		static AudioSource Source
		{
			get
			{
				if (source == null) {
					source = new GameObject("SFXManager").AddComponent<AudioSource>();
				}
				return source;
			}
		}

		public static bool On
		{
			get { return PlayerPrefs.GetInt(ON_KEY, 1) == 1; }
			set { PlayerPrefs.SetInt(ON_KEY, value ? 1 : 0); }
		}

		public static void PlaySound(SFX sfx)
		{
			if (On) {
				Source.PlayOneShot(clips[sfx]);
			}
		}

		/// <summary>
		/// Plays the sound and returns its clip's length, also when sound is off.
		/// </summary>
		public static float PlaySoundAndReturnDuration(SFX sfx)
		{
			PlaySound(sfx);
			return clips[sfx].length;
		}
	}
}
