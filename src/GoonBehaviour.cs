// Own class of the game: base of most scripts; fills [InitComponent] fields from the same object.
using System;
using System.Reflection;
using UnityEngine;

namespace Goon
{
	public class GoonBehaviour : MonoBehaviour
	{
		/// <summary>
		/// Fills every field marked [InitComponent], in this class and its bases, with the
		/// component of the field's type on the same object.
		/// </summary>
		protected virtual void Awake()
		{
			for (Type type = GetType(); type != typeof(GoonBehaviour); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (field.IsDefined(typeof(InitComponentAttribute), false)) {
						field.SetValue(this, GetComponent(field.FieldType));
					}
				}
			}
		}

		/// <summary>
		/// Sets the object active or inactive; a missing object is skipped.
		/// </summary>
		protected void SetActiveSafe(GameObject obj, bool active)
		{
			if (obj != null) {
				obj.SetActive(active);
			}
		}
	}
}
