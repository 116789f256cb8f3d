// Stand-in for the game engine (UnityEngine): Animator with a controller given by the host as art data.
//
// The controller (what the editor's asset would hold):
//   animator.controller = new AnimatorController { layers = {
//       new AnimatorLayer("Base Layer") {
//           states = {                                   // the first state is the layer's default
//               new AnimatorState("Emerge", 3f) { next = "Walk" },   // at its end (not looping) it goes to next
//               new AnimatorState("Walk", 1f) { loop = true, rootMotion = new Vector3(0, 0, 2), speedParameter = "speed",
//                   events = { new AnimatorEvent("StompEvent", 0.5f) } },   // SendMessage("StompEvent") as time passes 0.5s
//           },
//           transitions = { new AnimatorTransition("Walk", trigger: "win", to: "Win"),   // from null = any state
//                           new AnimatorTransition(null, trigger: "lose", to: "Lose") } } } };
// A state plays at animator.speed * state.speed * (float parameter speedParameter, if set). Root motion moves the
// object by rootMotion (own space, per second) times that playing rate while the state is current.
// GetCurrentAnimatorStateInfo(layer).nameHash is StringToHash("Layer.State"); length is the state's length.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimatorController
	{
		public List<AnimatorLayer> layers = new List<AnimatorLayer>();
	}

	public class AnimatorLayer
	{
		public string name;
		public List<AnimatorState> states = new List<AnimatorState>();
		public List<AnimatorTransition> transitions = new List<AnimatorTransition>();

		public AnimatorLayer(string name) { this.name = name; }
	}

	public class AnimatorState
	{
		public string name;
		public float length;
		public bool loop;
		public string next;
		public float speed = 1f;
		public string speedParameter;
		public Vector3 rootMotion;
		public List<AnimatorEvent> events = new List<AnimatorEvent>();

		public AnimatorState(string name, float length) { this.name = name; this.length = length; }
	}

	public class AnimatorTransition
	{
		public string from, trigger, to;

		public AnimatorTransition(string from, string trigger, string to) { this.from = from; this.trigger = trigger; this.to = to; }
	}

	public class AnimatorEvent
	{
		public string name;
		public float time;

		public AnimatorEvent(string name, float time) { this.name = name; this.time = time; }
	}

	public struct AnimatorStateInfo
	{
		internal string layerName, stateName;

		public int nameHash { get { return Animator.StringToHash(layerName + "." + stateName); } }
		public float length { get; internal set; }
	}

	public class Animator : Behaviour
	{
		AnimatorController _controller;
		AnimatorState[] current;
		float[] times;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		HashSet<string> triggers = new HashSet<string>();

		public float speed = 1f;

		public AnimatorController controller
		{
			get { return _controller; }
			set
			{
				_controller = value;
				current = new AnimatorState[value.layers.Count];
				times = new float[value.layers.Count];
				for (int i = 0; i < current.Length; i++) current[i] = value.layers[i].states[0];
			}
		}

		// A fixed hash (FNV-1a), the same in every run.
		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)h;
		}

		public void SetTrigger(string name) { triggers.Add(name); }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			AnimatorState s = current[layer];
			return new AnimatorStateInfo
			{
				layerName = _controller.layers[layer].name, stateName = s.name, length = s.length
			};
		}

		void Enter(int layer, string state)
		{
			current[layer] = _controller.layers[layer].states.Find(s => s.name == state);
			times[layer] = 0f;
		}

		// A deactivated object's Animator starts over from its default states when it is active again.
		internal void Restart()
		{
			triggers.Clear();
			if (_controller != null) controller = _controller;
		}

		// Triggered transitions (the trigger is used up), time, events, root motion, end-of-state transitions.
		internal void Advance(float dt)
		{
			if (_controller == null) return;
			for (int i = 0; i < current.Length; i++)
			{
				AnimatorLayer layer = _controller.layers[i];
				AnimatorTransition tr = layer.transitions.Find(t => (t.from == null || t.from == current[i].name) && triggers.Contains(t.trigger));
				if (tr != null)
				{
					triggers.Remove(tr.trigger);
					Enter(i, tr.to);
				}
				AnimatorState s = current[i];
				float rate = speed * s.speed * (s.speedParameter != null ? GetFloat(s.speedParameter) : 1f);
				float before = times[i], after = before + dt * rate;
				times[i] = after;
				if (s.rootMotion != Vector3.zero) transform.Translate(s.rootMotion * dt * rate);
				foreach (AnimatorEvent e in s.events)
					if (Passes(e.time, before, after, s.loop ? s.length : 0f)) gameObject.SendMessage(e.name);
				if (!s.loop && after >= s.length && s.next != null && current[i] == s) Enter(i, s.next);
			}
		}

		// Whether the event time (repeating every length when looping) lies in [before, after).
		internal static bool Passes(float at, float before, float after, float loopLength)
		{
			if (loopLength <= 0f) return before <= at && at < after;
			return Mathf.Ceil((after - at) / loopLength) > Mathf.Ceil((before - at) / loopLength);
		}

		internal override void OnCloned()
		{
			floats = new Dictionary<string, float>(floats);
			triggers = new HashSet<string>(triggers);
			if (_controller != null) controller = _controller;
		}
	}
}
