// Stand-in for the game engine (UnityEngine): the base Object (null-when-destroyed, Destroy, Instantiate, FindObjectOfType).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		// Destroyed at the end of the frame (a GameObject with its children, or a single component).
		public static void Destroy(Object obj)
		{
			if (IsNull(obj)) return;
			Loop.pendingDestroy.Add(obj);
		}

		public static Object Instantiate(Object original) { return Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

		// Active objects only, as the engine does; Resources.FindObjectsOfTypeAll takes inactive ones too.
		public static Object[] FindObjectsOfType(Type type) { return FindObjectsOfType(type, false); }

		internal static Object[] FindObjectsOfType(Type type, bool includeInactive)
		{
			var found = new List<Object>();
			foreach (GameObject go in Loop.objects.ToList())
			{
				if (go.destroyed || !(includeInactive || go.activeInHierarchy)) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c)) found.Add(c);
			}
			return found.ToArray();
		}

		// Copies the tree of the original (its root is the object, or the component's object), each
		// component's fields shallowly, with references into the copied tree pointed at the copies.
		static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			// A null original ends here in a NullReferenceException, and any Object that is
			// neither a GameObject nor a Component ends in an InvalidCastException. Unity throws
			// an ArgumentException for null and can instantiate other Object types.
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(src, null, map);
			foreach (var pair in map)
				if (pair.Key is Component c)
					CopyFields(c, (Component)pair.Value, map);
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			copy.transform.localScale = src.transform.localScale;
			if (src.activeSelf) copy.SetActive(true);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name + (parent == null ? "(Clone)" : ""), false);
			go.layer = src.layer;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.SetLocal(parent, src.transform.localPosition, src.transform.localRotation, src.transform.localScale);
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				var cc = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(cc);
				map[c] = cc;
			}
			foreach (Transform child in src.transform)
			{
				GameObject childCopy = CopyTree(child.gameObject, go.transform, map);
				childCopy.activeSelf = child.gameObject.activeSelf;
			}
			return go;
		}

		// Fields of the script and engine classes below Component/Behaviour/MonoBehaviour (those hold the engine's
		// own links, set by Attach). Events and delegates are not copied (the engine never copies them).
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType)
			{
				// Every instance field is copied, private and non-serialized ones too, and arrays
				// or lists of values that are not Objects are shared with the original. Unity's
				// Instantiate copies only serialized fields and gives the copy its own
				// collections.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			if (from is Behaviour b) ((Behaviour)to).enabledField = b.enabledField;
			to.OnCloned();
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>)
				&& typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}

	public class UnityException : Exception
	{
		public UnityException() { }
		public UnityException(string message) : base(message) { }
	}
}
