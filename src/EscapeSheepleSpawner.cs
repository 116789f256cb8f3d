/*
 * Spawns sheep, black sheep and randomly chosen people from the prefab pool at offsets from this
 * object, each type on its own timed coroutine chain. Every spawned unit's MoverTargetSequence
 * receives the escape path resolved from node indices at Start. Spawning begins on the
 * intro-finished event only if running was already true at enable, or when StartSpawnCoroutines is
 * called directly. Winning or losing clears running, so each chain ends after its current wait. A
 * game reset stops every coroutine at once.
 */
using System.Collections;
using UnityEngine;

namespace Goon {
	public class EscapeSheepleSpawner : GoonBehaviour
	{
		[SerializeField] private GameObject sheepPrefab;
		[SerializeField] private Vector3 sheepSpawnOffset;
		public float secondsPerSheep = 1;
		public float secondsPerSheepVariance = 0;

		[SerializeField]
		private GameObject blackSheepPrefab;
		[SerializeField] private Vector3 blackSheepSpawnOffset;
		public float secondsPerBlackSheep = 1;
		public float secondsPerBlackSheepVariance = 0;

		[SerializeField]
		private GameObject[] peoplePrefabs;
		[SerializeField] private Vector3 peopleSpawnOffset;
		public float secondsPerPerson = 1;
		public float secondsPerPersonVariance = 0;

		[SerializeField]
		private int[] escapePathNodeIndices;
		private Transform[] escapePathNodes;

		public bool running = false;

        private void OnEnable()
        {
            EventManager.Game.OnGameReset += Reset;
            EventManager.Game.OnGameWon += StopRunning;
            EventManager.Game.OnGameLost += StopRunning;

            // Subscribes only when running is set at enable time. OnDisable removes the handler
            // either way, and removing a handler that was never added leaves the event unchanged.
            if (running) EventManager.Game.OnFinishIntro += StartSpawnCoroutines;
        }

        private void OnDisable()
        {
            EventManager.Game.OnGameReset -= Reset;
            EventManager.Game.OnGameWon -= StopRunning;
            EventManager.Game.OnGameLost -= StopRunning;
            EventManager.Game.OnFinishIntro -= StartSpawnCoroutines;
        }

        private void Start()
        {
            // Resolves node indices to transforms once; each index must be valid in NodeManager's
            // node list. Every spawned unit is handed this same array.
            escapePathNodes = new Transform[escapePathNodeIndices.Length];
            for (int i = 0; i < escapePathNodes.Length; i++)
                escapePathNodes[i] = NodeManager.Instance.Nodes[escapePathNodeIndices[i]];
        }

        public void Reset()
        {
            this.StopAllCoroutines();
        }

        private void StopRunning() { running = false; }

        public void StartSpawnCoroutines()
		{
            running = true;

            // A non-positive interval disables that unit type entirely, so zero means never spawn
            // rather than spawn every frame.
            if (secondsPerSheep > 0) this.StartCoroutine(SpawnSheep());
            if(secondsPerBlackSheep > 0) this.StartCoroutine(SpawnBlackSheep());
            if (secondsPerPerson > 0) this.StartCoroutine(SpawnPerson());
        }

		private IEnumerator SpawnSheep()
		{
            if (running)
            {
                // The interval is drawn uniformly around the base: 1 ± 0.25 gives 0.75 to 1.25
                // seconds. A variance larger than the base can give a non-positive time, and the
                // unit then spawns without waiting.
                float time = secondsPerSheep + Random.Range(-secondsPerSheepVariance, secondsPerSheepVariance);

                while (time > 0)
                {
                    yield return null;

                    // Counts down with time controller 0's delta, so any pausing or scaling of
                    // that controller delays spawns too.
                    time -= TimeManager.DeltaTime(0);
                }

                GameObject sheepObj = ObjectReferences.PrefabPool.Add(sheepPrefab, transform.position + sheepSpawnOffset);
                MoverTargetSequence escapePath = sheepObj.GetComponent<MoverTargetSequence>();
                if (escapePath != null)
                    escapePath.targets = escapePathNodes;

                // Starts a fresh coroutine for the next spawn instead of looping. running is
                // checked again at its start, so clearing the flag ends the chain.
                this.StartCoroutine(SpawnSheep());
            }
        }

        private IEnumerator SpawnBlackSheep()
        {
            if (running)
            {
                float time = secondsPerBlackSheep + Random.Range(-secondsPerBlackSheepVariance, secondsPerBlackSheepVariance);

                while (time > 0)
                {
                    yield return null;

                    time -= TimeManager.DeltaTime(0);
                }

                GameObject blackSheepObj = ObjectReferences.PrefabPool.Add(blackSheepPrefab, transform.position + blackSheepSpawnOffset);
                MoverTargetSequence escapePath = blackSheepObj.GetComponent<MoverTargetSequence>();
                if (escapePath != null)
                    escapePath.targets = escapePathNodes;

                this.StartCoroutine(SpawnBlackSheep());
            }
        }

        private IEnumerator SpawnPerson()
        {
            if (running)
            {
                float time = secondsPerPerson + Random.Range(-secondsPerPersonVariance, secondsPerPersonVariance);

                while (time > 0)
                {
                    yield return null;

                    time -= TimeManager.DeltaTime(0);
                }

                // randomize people
                int prefabIndex = Random.Range(0, peoplePrefabs.Length);

                GameObject peopleObj = ObjectReferences.PrefabPool.Add(peoplePrefabs[prefabIndex], transform.position + peopleSpawnOffset);
                MoverTargetSequence escapePath = peopleObj.GetComponent<MoverTargetSequence>();
                if (escapePath != null)
                    escapePath.targets = escapePathNodes;

                this.StartCoroutine(SpawnPerson());
            }
        }

        /// <summary>
        /// Draws a yellow marker at the spawner position in the scene view.
        /// </summary>
        private void OnDrawGizmos()
        {
            Gizmos.color = Color.yellow;
            Gizmos.DrawSphere(transform.position, 0.5f);
        }
    }
}
