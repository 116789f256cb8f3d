/*
 * Applies the current level's spawner settings whenever the level changes, pairing each configured
 * entry with a serialized spawner by index. Escape spawners are switched on or off and given spawn
 * intervals and variances, while idle spawners get the number of sheep, black sheep and people to
 * spawn.
 */
using UnityEngine;

namespace Goon
{
	public class SpawnerManager : GoonBehaviour
	{
		[SerializeField] EscapeSheepleSpawner[] escapeSpawners;
		[SerializeField] IdleSheepleSpawner[] idleSpawners;

		void OnEnable()
		{
			EventManager.Game.OnLevelChanged += SetSpawnerSettings;
		}

		void OnDisable()
		{
			EventManager.Game.OnLevelChanged -= SetSpawnerSettings;
		}

		void SetSpawnerSettings()
		{
			var levelData = ObjectReferences.CurrentLevelData.escapeSpawnerData;
			// Iterates over the level data's length, so each array needs at least that many
			// spawners; spawners past the end keep their previous settings and active state.
			for (int i = 0; i < levelData.Length; ++i) {
				escapeSpawners[i].gameObject.SetActive(levelData[i].isEnabled);
				escapeSpawners[i].secondsPerSheep = levelData[i].secondsPerSheep;
				escapeSpawners[i].secondsPerBlackSheep = levelData[i].secondsPerBlackSheep;
				escapeSpawners[i].secondsPerPerson = levelData[i].secondsPerPerson;
				escapeSpawners[i].secondsPerSheepVariance = levelData[i].secondsPerSheepVariance;
				escapeSpawners[i].secondsPerBlackSheepVariance = levelData[i].secondsPerBlackSheepVariance;
				escapeSpawners[i].secondsPerPersonVariance = levelData[i].secondsPerPersonVariance;
			}
			var idleSpawnerData = ObjectReferences.CurrentLevelData.idleSpawnerData;
			for (int i = 0; i < idleSpawnerData.Length; ++i) {
				idleSpawners[i].sheepToSpawn = idleSpawnerData[i].sheepToSpawn;
				idleSpawners[i].blackSheepToSpawn = idleSpawnerData[i].blackSheepToSpawn;
				idleSpawners[i].peopleToSpawn = idleSpawnerData[i].peopleToSpawn;
			}
		}
	}
}
