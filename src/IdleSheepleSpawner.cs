/*
 * Scatters fixed numbers of sheep, black sheep and people at random points in a box around this
 * object each time the level changes or the game resets. Spawning waits until end of frame, then
 * returns the previous batch to the prefab pool before drawing a new one, so only one batch from
 * this spawner is live at a time. Spawned objects are recorded in one array laid out sheep first,
 * then black sheep, then people.
 */
using System.Collections;
using UnityEngine;

namespace Goon {
	public class IdleSheepleSpawner : GoonBehaviour
	{
		[SerializeField] private GameObject sheepObject, blackSheepObject;
		[SerializeField] private GameObject[] peopleObject;
		
		public Vector3 spawnOffsets;
		public int sheepToSpawn;
		public int blackSheepToSpawn;
		public int peopleToSpawn;

		private GameObject[] spawnedUnits;

		private bool hasAlreadySpawned;

		private void Awake() {
			hasAlreadySpawned = false;
		}

        private void OnEnable()
        {
            EventManager.Game.OnLevelChanged += SpawnUnits;
            EventManager.Game.OnGameReset += SpawnUnits;
        }

        private void OnDisable()
        {
            EventManager.Game.OnLevelChanged -= SpawnUnits;
            EventManager.Game.OnGameReset -= SpawnUnits;
        }

		public void SpawnUnits() { this.StartCoroutine(WaitThenSpawn()); }

		private IEnumerator WaitThenSpawn() {
			// Waits until the end of the current frame before touching the pool.
			yield return new WaitForEndOfFrame();

			if (hasAlreadySpawned) {
				foreach (GameObject go in spawnedUnits) {
					ObjectReferences.PrefabPool.Remove(go);
				}
			}//if

			// Layout example: 3 sheep, 2 black sheep and 4 people give indices 0-2 for sheep, 3-4
			// for black sheep and 5-8 for people.
			spawnedUnits = new GameObject[sheepToSpawn + blackSheepToSpawn + peopleToSpawn];

			for (int i = 0; i < sheepToSpawn; i++) {
				// Each axis offset is uniform within ±spawnOffsets, so spawnOffsets acts as a
				// half-extent; a zero component keeps that axis at the spawner's position.
				float newX = Random.Range(-spawnOffsets.x, spawnOffsets.x);
				float newY = Random.Range(-spawnOffsets.y, spawnOffsets.y);
				float newZ = Random.Range(-spawnOffsets.z, spawnOffsets.z);

				GameObject newSheep = ObjectReferences.PrefabPool.Add(sheepObject, transform.position + new Vector3(newX, newY, newZ));
				spawnedUnits[i] = newSheep;
			}//for

			for (int i = 0; i < blackSheepToSpawn; i++) {
				float newX = Random.Range(-spawnOffsets.x, spawnOffsets.x);
				float newY = Random.Range(-spawnOffsets.y, spawnOffsets.y);
				float newZ = Random.Range(-spawnOffsets.z, spawnOffsets.z);

				GameObject newBlackSheep = ObjectReferences.PrefabPool.Add(blackSheepObject, transform.position + new Vector3(newX, newY, newZ));
				spawnedUnits[sheepToSpawn + i] = newBlackSheep;
			}//for

			for (int i = 0; i < peopleToSpawn; i++) {
				float newX = Random.Range(-spawnOffsets.x, spawnOffsets.x);
				float newY = Random.Range(-spawnOffsets.y, spawnOffsets.y);
				float newZ = Random.Range(-spawnOffsets.z, spawnOffsets.z);

				int prefabIndex = Random.Range(0, peopleObject.Length);

				GameObject newPerson = ObjectReferences.PrefabPool.Add(peopleObject[prefabIndex], transform.position + new Vector3(newX, newY, newZ));
				spawnedUnits[sheepToSpawn + blackSheepToSpawn + i] = newPerson;
			}//for

			hasAlreadySpawned = true;
		}//SpawnUnits

		// for debug
		private void OnDrawGizmos (){
			// A green marker sets idle spawners apart from the yellow escape spawners in the scene
			// view.
			Gizmos.color = Color.green;
			Gizmos.DrawSphere (transform.position, 0.5f);
		}//OnDrawGizmos
	}//IdleSheepleSpawner
}//namespace
