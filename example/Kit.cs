using System;
using System.Reflection;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// What a scene file does when it is loaded: makes objects, adds components and fills their
	/// serialized fields. Scenes are built between EngineHost.BeginLoad and EndLoad, so Awake and
	/// OnEnable run only once every field is set, as when the engine loads a scene.
	/// </summary>
	public static class Kit
	{
		public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, int layer = 0)
		{
			var go = new GameObject(name);
			go.layer = layer;
			if (parent != null) go.transform.parent = parent;
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		/// <summary>Adds a component and sets its fields by name: Add&lt;T&gt;(go, "speed", 2f, "target", t).</summary>
		public static T Add<T>(GameObject go, params object[] fields) where T : Component
		{
			// A component that RequireComponent already added is filled in, not added twice.
			var c = go.GetComponent<T>();
			if (c == null || c.GetType() != typeof(T)) c = go.AddComponent<T>();
			for (int i = 0; i < fields.Length; i += 2) Set(c, (string)fields[i], fields[i + 1]);
			return c;
		}

		/// <summary>Sets a field of any access, declared on the type or one of its bases.</summary>
		public static void Set(object target, string field, object value)
		{
			for (var t = target.GetType(); t != null; t = t.BaseType) {
				var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null) {
					f.SetValue(target, value);
					return;
				}
			}
			throw new MissingFieldException(target.GetType().Name, field);
		}

		/// <summary>Reads a field of any access, declared on the type or one of its bases.</summary>
		public static object Get(object target, string field)
		{
			for (var t = target.GetType(); t != null; t = t.BaseType) {
				var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (f != null) return f.GetValue(target);
			}
			throw new MissingFieldException(target.GetType().Name, field);
		}
	}
}
