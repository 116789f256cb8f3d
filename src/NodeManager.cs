// Own class of the game: the scene's list of path nodes, indexed by the escape spawners.
using UnityEngine;

namespace Goon
{
	public class NodeManager : MonoBehaviour
	{
		public static NodeManager Instance;

		public Transform[] Nodes;

		void Awake()
		{
			Instance = this;
		}
	}
}
