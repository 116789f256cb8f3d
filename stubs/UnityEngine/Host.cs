// Stand-in for the game engine (UnityEngine): the player loop (Loop) and the host's side (EngineHost).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// What the host (example/, tests/) calls to drive the engine stand-in.
	public static class EngineHost
	{
		// Builds the named scene in code; called by LoadScene and by Application.LoadLevel.
		public static Action<string> SceneLoader;

		// Whether the host has a scene of that name (is in the build); Application.LoadLevel keeps the current
		// scene and logs an error for any other name.
		public static Func<string, bool> HasScene;

		// Where Debug.Log and played sounds are printed.
		public static Action<string> Log = Console.WriteLine;

		// All live objects (roots and children), in creation order.
		public static IEnumerable<GameObject> Objects { get { return Loop.objects.Where(go => !go.destroyed).ToList(); } }

		// The PlayerPrefs file; setting it reloads the prefs from that file.
		public static string PrefsPath
		{
			get { return PlayerPrefs.Path; }
			set { PlayerPrefs.Path = value; PlayerPrefs.Load(); }
		}

		// Scene building: between BeginLoad and EndLoad no Awake/OnEnable runs; EndLoad runs them for every
		// active object, as the engine does once a scene file is loaded (so fields set in code are in place).
		// LoadScene and Application.LoadLevel call the SceneLoader inside such a pair. Pairs may nest.
		public static void BeginLoad() { Loop.loading++; }
		public static void EndLoad()
		{
			if (--Loop.loading > 0) return;
			foreach (GameObject go in Loop.objects.ToList())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
						if (!mb.destroyed && go.activeInHierarchy) Loop.Wake(mb);
		}

		// One frame: physics, Start/Update, coroutines, animation, LateUpdate, OnGUI, end of frame, destroys.
		public static void Step(float dt) { Loop.Step(dt); }

		// Destroys everything at once (OnDisable/OnDestroy) and resets time, coroutines, input and physics.
		public static void Unload()
		{
			Loop.UnloadScene();
			Time.Reset();
			Input.mousePosition = Vector3.zero;
			GUI.click = null;
		}

		// Unload, then build the named scene now.
		public static void LoadScene(string name)
		{
			Unload();
			Loop.Load(name);
		}

		// Presses the object under the pointer: sets Input.mousePosition and sends OnMouseDown to its scripts.
		public static void Press(GameObject go, Vector2 screenPos)
		{
			Input.mousePosition = screenPos;
			Loop.pressed = go;
			Loop.Broadcast(go, "OnMouseDown");
		}

		// Lets go: OnMouseUp to the pressed object.
		public static void Release(Vector2 screenPos)
		{
			Input.mousePosition = screenPos;
			GameObject go = Loop.pressed;
			Loop.pressed = null;
			if (go) Loop.Broadcast(go, "OnMouseUp");
		}

		// A GUI click (GUI coordinates, top-left origin) for the next OnGUI pass.
		public static void Click(float x, float y) { GUI.click = new Vector2(x, y); }
	}

	// The player loop: the scene's objects, script calls by name, coroutines, destroys.
	internal static class Loop
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static string levelToLoad;
		internal static GameObject pressed;
		internal static int loading;
		static bool endOfFrame;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// The most-derived declaration of the method with exactly these parameter types, private ones too.
		static MethodInfo Find(Type type, string name, Type[] args)
		{
			string key = type.FullName + ":" + name + ":" + string.Join(",", args.Select(a => a.Name));
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
				found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, args, null);
			return methods[key] = found;
		}

		internal static bool Call(MonoBehaviour mb, string name) { return Call(mb, name, Type.EmptyTypes, null); }
		internal static bool Call(MonoBehaviour mb, string name, Type[] types, object[] args)
		{
			MethodInfo m = Find(mb.GetType(), name, types);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(mb, args);
				if (result is IEnumerator routine && !mb.destroyed && mb.gameObject.activeInHierarchy) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
			return true;
		}

		// Like the engine, an exception in a script is logged and the loop goes on.
		internal static void Report(Exception e) { EngineHost.Log("[exception] " + e); }

		// SendMessage: a method taking the value's type, or a parameterless one.
		internal static void Message(MonoBehaviour mb, string name, object value)
		{
			if (value != null)
			{
				for (Type t = value.GetType(); t != null; t = t.BaseType)
					if (Call(mb, name, new[] { t }, new[] { value })) return;
				if (Call(mb, name, new[] { typeof(object) }, new[] { value })) return;
			}
			Call(mb, name);
		}

		// A message to every script on the object (disabled ones too), with one argument of the given type.
		internal static void Broadcast(GameObject go, string name, Type argType = null, object arg = null)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				if (!mb.destroyed)
				{
					if (argType == null) Call(mb, name);
					else Call(mb, name, new[] { argType }, new[] { arg });
				}
		}

		internal static void Wake(MonoBehaviour mb)
		{
			if (loading > 0 && !mb.awoken) return;
			if (!mb.awoken)
			{
				mb.awoken = true;
				Call(mb, "Awake");
			}
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Enable(mb);
		}

		internal static void Enable(MonoBehaviour mb)
		{
			if (mb.onEnableCalled) return;
			mb.onEnableCalled = true;
			Call(mb, "OnEnable");
		}

		internal static void Disable(MonoBehaviour mb)
		{
			if (!mb.onEnableCalled) return;
			mb.onEnableCalled = false;
			Call(mb, "OnDisable");
		}

		// After a SetActive or a parent change: wake or put to sleep the tree when its activeInHierarchy changed.
		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			if (now) Activate(go);
			else Deactivate(go);
		}

		static void Activate(GameObject go)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				if (!mb.destroyed && go.activeInHierarchy) Wake(mb);
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelf && child.gameObject.activeInHierarchy) Activate(child.gameObject);
		}

		static void Deactivate(GameObject go)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				Disable(mb);
				StopCoroutines(mb);
			}
			foreach (Animator an in go.components.OfType<Animator>()) an.Restart();
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == mb) co.stopped = true;
		}

		// Runs the coroutine on to its next yield (straight on past finished coroutines it waits for).
		internal static void Resume(Coroutine co)
		{
			co.frame = Time.frameCount;
			while (true)
			{
				bool more;
				try
				{
					more = co.routine.MoveNext();
				}
				catch (Exception e)
				{
					Report(e);
					more = false;
				}
				if (!more || co.stopped)
				{
					co.done = !co.stopped;
					co.stopped = true;
					foreach (Coroutine waiter in coroutines.ToList())
						if (!waiter.stopped && waiter.routine.Current == co) Resume(waiter);
					return;
				}
				object current = co.routine.Current;
				if (current is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				if (!(current is Coroutine c && c.done)) return;
			}
		}

		static bool Ready(Coroutine co)
		{
			object current = co.routine.Current;
			if (current is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame || co.frame == Time.frameCount) return false;
			if (current is WaitForSeconds) return Time.time >= co.resumeAt;
			if (current is Coroutine c) return c.done;
			return true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToList())
				if (!co.stopped && Ready(co)) Resume(co);
			coroutines.RemoveAll(co => co.stopped);
		}

		static List<MonoBehaviour> Running()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToList())
				if (!go.destroyed && go.activeInHierarchy)
					list.AddRange(go.components.OfType<MonoBehaviour>());
			return list;
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		static void Start(MonoBehaviour mb)
		{
			if (mb.started) return;
			mb.started = true;
			Call(mb, "Start");
		}

		internal static void Step(float dt)
		{
			Time.Advance(dt);
			List<MonoBehaviour> scripts = Running();
			foreach (MonoBehaviour mb in scripts)
				if (Runs(mb)) Start(mb);
			Physics.Step(Time.deltaTime);
			foreach (MonoBehaviour mb in scripts)
				if (Runs(mb))
				{
					Start(mb);
					Call(mb, "Update");
				}
			RunCoroutines();
			foreach (GameObject go in objects.ToList())
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToList())
					{
						if (c is Animation a && a.enabled) a.Advance(Time.deltaTime);
						if (c is Animator an && an.enabled) an.Advance(Time.deltaTime);
					}
			foreach (MonoBehaviour mb in scripts)
				if (Runs(mb) && mb.started) Call(mb, "LateUpdate");
			GUI.inOnGUI = true;
			foreach (MonoBehaviour mb in Running())
				if (Runs(mb)) Call(mb, "OnGUI");
			GUI.inOnGUI = false;
			GUI.click = null;
			endOfFrame = true;
			RunCoroutines();
			endOfFrame = false;
			foreach (Object obj in pendingDestroy.ToList())
			{
				pendingDestroy.Remove(obj);
				DestroyNow(obj);
			}
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				if (!EngineHost.HasScene(name)) Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				else
				{
					UnloadScene();
					Load(name);
				}
			}
		}

		// OnDisable and OnDestroy, then gone: a whole object tree, or one component.
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) Deactivate(go);
				DestroyTree(go);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					Disable(mb);
					StopCoroutines(mb);
					if (mb.awoken) Call(mb, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				StopCoroutines(mb);
				if (mb.awoken) Call(mb, "OnDestroy");
			}
			foreach (Transform child in go.transform.children.ToList()) DestroyTree(child.gameObject);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			objects.Remove(go);
		}

		internal static void Load(string name)
		{
			Application.loadedLevelName = name;
			EngineHost.BeginLoad();
			EngineHost.SceneLoader(name);
			EngineHost.EndLoad();
		}

		internal static void UnloadScene()
		{
			foreach (GameObject go in objects.ToList())
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			objects.Clear();
			coroutines.Clear();
			pendingDestroy.Clear();
			Physics.pairs.Clear();
			pressed = null;
		}
	}
}
