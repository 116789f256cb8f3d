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
	}
}
