using UnityEngine;
using System.Collections.Generic;

namespace Goon
{
	/// <summary>
	/// Prefab storage that doesn't use heavy commands like Instantiation, Destroy or constant set up time. Instead it stores each
	/// prefab that is unique by its name.
	/// </summary>
	[AddComponentMenu("Goon/Managers/PrefabPool")]
	public class PrefabPool : GoonBehaviour {	
		
        /// <summary>
        /// One pooled instance. IsSpawned marks it as in use, so Add will not hand it out again.
        /// </summary>
        public class PrefabQueue
        {
            public GameObject Prefab { get; set; }
            public string PrefabType { get; set; }
            public bool IsSpawned { get; set; }
        }
        /// <summary>
        /// Keyed by prefab type, each holding every instance of that type, whether active or not.
        /// </summary>
        private Dictionary<string, List<PrefabQueue>> PrefabHash { get; set; }

        // Use this for initialization
        private void Awake() {
			base.Awake ();
			
			// Registers itself in Awake, so anything using the pool must run after this.
			ObjectReferences.PrefabPool = this;
			
            PrefabHash = new Dictionary<string, List<PrefabQueue>>();
            InitializePrefabQueues();
        }

        private void AddPrefab(PrefabQueue queue)
        {
            if (!PrefabHash.ContainsKey(queue.PrefabType))
                PrefabHash.Add(queue.PrefabType, new List<PrefabQueue>());

            PrefabHash[queue.PrefabType].Add(queue);
        }

        /// <summary>
        /// When the pool is initialized add all children of the PrefabPool into the hash
        /// </summary> 
        private void InitializePrefabQueues()
        {
            // Instances placed under the pool in the editor are grouped by object name, and active
            // ones count as already in use.
            foreach (Transform child in transform)
            {
                var queue = new PrefabQueue()
                {
                    Prefab = child.gameObject,
                    PrefabType = child.gameObject.name,
                    IsSpawned = child.gameObject.activeSelf
                };

                AddPrefab(queue);
            }
        }

        /// assumes identity for rotation, node name as prefab type
		public GameObject Add(GameObject prefabToClone,Vector3 position) {
			// Groups instances by the prefab's name, so different prefabs that share a name would
			// share one group.
			return Add(prefabToClone,prefabToClone.name,position,Quaternion.identity);
		}

        public GameObject Add(GameObject prefabToClone,string type, Vector3 position, Quaternion rotation)
        {
            PrefabQueue queue = null;

            List<PrefabQueue> queueList;

            if (PrefabHash.TryGetValue(type, out queueList))
            {
                foreach (var prefabQueue in queueList)
                {
                    if (!prefabQueue.IsSpawned)
                    {
                        queue = prefabQueue;
                        break;
                    }
                }
            }

            // Didn't find anything
            if (queue == null)
            {
                queue = new PrefabQueue();
                // The new instance is named by its type, so Remove can find its group again.
                var instance = (GameObject)GameObject.Instantiate(prefabToClone, position, new Quaternion());
                instance.name = type;
                queue.PrefabType = type;
                queue.Prefab = instance;

                AddPrefab(queue);
            }

            // Update the prefab to be in the correct position and rotation
            queue.Prefab.transform.position = position;
            queue.Prefab.transform.rotation = rotation;

            // Turn it on
            queue.IsSpawned = true;
            // Activating runs OnEnable on the pooled object, which is how ParticleObject restarts
            // its effects.
            queue.Prefab.SetActive(true);

            // return it to a child of the prefab pool for keeping things in get organized
            queue.Prefab.transform.parent = this.transform;

            return queue.Prefab;
        }

        /// <summary>
        /// Objects that were not found are ignored. An object must have been returned by Add, with
        /// its name unchanged.
        /// </summary>
        public void Remove(GameObject prefab)
        {
            List<PrefabQueue> queueList;

            // Sanity check
            if (PrefabHash.TryGetValue(prefab.name, out queueList))
            {
                PrefabQueue queue = null;

                foreach (var prefabQueue in queueList)
                {
                    if (prefabQueue.Prefab == prefab)
                    {
                        queue = prefabQueue;
                        break;
                    }
                }

                // Deactivate prefab
                if (queue != null)
                {
                    queue.IsSpawned = false;
                    // The object stays a child of the pool while inactive, ready for reuse.
                    queue.Prefab.SetActive(false);
                }
            }
        }

	}
}
