/*
 * Loads the scene named in level when Load is called, replacing the current one.
 */
using UnityEngine;

namespace Goon.Prototype
{
	[AddComponentMenu("Goon/Prototype/ProtoLoadLevel")]
	public class ProtoLoadLevel : MonoBehaviour
	{
		[SerializeField] public string level;
		
		public void Load()
		{
			Application.LoadLevel(level);
		}
	}
}
