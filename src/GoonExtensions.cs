// Own class of the game: extension methods on engine types.
using UnityEngine;

namespace Goon
{
	public static class GoonExtensions
	{
		/// <summary>
		/// Sets the world x position, keeping y and z.
		/// </summary>
		public static void SetXPos(this Transform transform, float x)
		{
			Vector3 position = transform.position;
			position.x = x;
			transform.position = position;
		}

		/// <summary>
		/// Sets the world y position, keeping x and z.
		/// </summary>
		public static void SetYPos(this Transform transform, float y)
		{
			Vector3 position = transform.position;
			position.y = y;
			transform.position = position;
		}

		/// <summary>
		/// The vector with y set to 0.
		/// </summary>
		public static Vector3 xz(this Vector3 vector)
		{
			return new Vector3(vector.x, 0, vector.z);
		}

		/// <summary>
		/// Takes a copy of the prefab from the game's PrefabPool (reused once the pool has it back) and puts
		/// it under this GUI manager.
		/// </summary>
		public static dfControl AddPooledPrefab(this dfGUIManager manager, GameObject prefab)
		{
			GameObject go = ObjectReferences.PrefabPool.Add(prefab, Vector3.zero);
			go.transform.parent = manager.transform;
			return go.GetComponent<dfControl>();
		}
	}
}
