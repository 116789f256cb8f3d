// Stand-in for the game engine (UnityEngine): Transform - local position/rotation/scale under a parent, world values through the parents.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		Quaternion _localRotation = Quaternion.identity;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		internal Transform() { }

		public Quaternion localRotation
		{
			get { return _localRotation; }
			set { _localRotation = Quaternion.Normalize(value); }
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		// Setting the parent keeps the world position, rotation and (roughly) scale.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (value == _parent) return;
				bool wasActive = gameObject.activeInHierarchy;
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
				position = pos;
				rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
				Loop.ActiveChanged(gameObject, wasActive);
			}
		}

		// Used by Instantiate: place a fresh copy without any conversion.
		internal void SetLocal(Transform p, Vector3 pos, Quaternion rot, Vector3 scale)
		{
			_parent = p;
			if (p != null) p.children.Add(this);
			localPosition = pos;
			_localRotation = rot;
			localScale = scale;
		}

		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here, while Unity
		/// throws a UnityException for it.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		// A child by name, or a path of names separated by '/'.
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = localPosition + _localRotation * Vector3.Scale(localScale, p);
			return _parent == null ? q : _parent.TransformPoint(q);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (_parent != null) p = _parent.InverseTransformPoint(p);
			Vector3 q = Quaternion.Inverse(_localRotation) * (p - localPosition);
			return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}

		// Without a space argument the move is in the object's own space.
		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 v, Space space) { position += space == Space.Self ? rotation * v : v; }

		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(Vector3 euler, Space space)
		{
			Quaternion q = Quaternion.Euler(euler);
			if (space == Space.Self) localRotation = _localRotation * q;
			else rotation = q * rotation;
		}
	}
}
