// Own class of the game: starts the escape spawner on this object when the monster reaches the node.
using UnityEngine;

namespace Goon
{
	public class SpawnerEnableOnNode : GoonEventBehaviour
	{
		[SerializeField] MoverTargetEvent node;
		[InitComponent] EscapeSheepleSpawner spawner;

		void OnEnable()
		{
			node.OnEventReached += OnNodeReached;
		}

		void OnDisable()
		{
			node.OnEventReached -= OnNodeReached;
		}

		void OnNodeReached()
		{
			spawner.StartSpawnCoroutines();
			OnEvent0();
		}
	}
}
