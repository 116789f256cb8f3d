// Own class of the game: starts the escape spawner on this object when the game begins.
namespace Goon
{
	public class SpawnerEnableOnGameBegin : GoonEventBehaviour
	{
		[InitComponent] EscapeSheepleSpawner spawner;

		void OnEnable()
		{
			EventManager.Game.OnGameBegin += OnGameBegin;
		}

		void OnDisable()
		{
			EventManager.Game.OnGameBegin -= OnGameBegin;
		}

		void OnGameBegin()
		{
			spawner.StartSpawnCoroutines();
			OnEvent0();
		}
	}
}
