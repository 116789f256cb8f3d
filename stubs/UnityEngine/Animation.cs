// Stand-in for the game engine (UnityEngine): legacy Animation - clips (art data the host adds with AddClip) played as timed states;
// a clip's events are sent by name (SendMessage) as its time passes theirs.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	// Only its name, length, wrap mode and events: the host's art data.
	public class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode;
		public List<AnimatorEvent> events = new List<AnimatorEvent>();
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1f;
		public float weight;
		public int layer;
		public WrapMode wrapMode;
		public bool enabled;
		internal List<Transform> mixingTransforms = new List<Transform>();

		public float length { get { return clip.length; } }

		public void AddMixingTransform(Transform mix) { mixingTransforms.Add(mix); }

		internal AnimationState Copy()
		{
			var s = (AnimationState)MemberwiseClone();
			s.mixingTransforms = new List<Transform>(mixingTransforms);
			return s;
		}
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		List<AnimationState> states = new List<AnimationState>();
		List<string> queued = new List<string>();

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string newName)
		{
			states.RemoveAll(s => s.name == newName);
			states.Add(new AnimationState { name = newName, clip = clip, wrapMode = clip.wrapMode });
		}

		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }

		// Stops the others (same layer or all) and plays the state from its current time.
		public bool Play(string name, PlayMode mode)
		{
			AnimationState state = this[name];
			if (state == null) return false;
			foreach (AnimationState s in states)
				if (s != state && (mode == PlayMode.StopAll || s.layer == state.layer)) StopState(s);
			queued.RemoveAll(q => mode == PlayMode.StopAll || this[q].layer == state.layer);
			state.enabled = true;
			state.weight = 1f;
			return true;
		}

		// No blending here: the fade is immediate.
		public void CrossFade(string name) { Play(name, PlayMode.StopSameLayer); }

		// Starts once nothing plays on the state's layer (at once when idle).
		public AnimationState PlayQueued(string name)
		{
			AnimationState state = this[name];
			if (state == null) return null;
			if (!LayerPlaying(state.layer)) Play(name);
			else queued.Add(name);
			return state;
		}

		bool LayerPlaying(int layer) { return states.Any(s => s.enabled && s.layer == layer); }

		static void StopState(AnimationState s) { s.enabled = false; s.time = 0f; }

		WrapMode ModeOf(AnimationState s)
		{
			if (s.wrapMode != WrapMode.Default) return s.wrapMode;
			return wrapMode != WrapMode.Default ? wrapMode : WrapMode.Once;
		}

		// time += dt * speed, sending the events it passes; a clip that runs past its end (or below 0 backwards) stops,
		// unless it loops or clamps forever.
		internal void Advance(float dt)
		{
			foreach (AnimationState s in states.Where(x => x.enabled).ToList())
			{
				float before = s.time;
				s.time += dt * s.speed;
				WrapMode mode = ModeOf(s);
				foreach (AnimatorEvent e in s.clip.events)
					if (Animator.Passes(e.time, before, s.time, mode == WrapMode.Loop ? s.length : 0f)) gameObject.SendMessage(e.name);
				if (mode == WrapMode.Loop || mode == WrapMode.PingPong)
				{
					if (s.length > 0f) s.time = Mathf.Repeat(s.time, s.length);
				}
				else if (mode == WrapMode.ClampForever) s.time = Mathf.Clamp(s.time, 0f, s.length);
				else if (s.speed > 0f && s.time >= s.length || s.speed < 0f && s.time <= 0f) StopState(s);
			}
			while (queued.Count > 0 && !LayerPlaying(this[queued[0]].layer))
			{
				string name = queued[0];
				queued.RemoveAt(0);
				Play(name);
			}
		}

		internal override void OnCloned()
		{
			states = states.Select(s => s.Copy()).ToList();
			queued = new List<string>(queued);
		}
	}
}
