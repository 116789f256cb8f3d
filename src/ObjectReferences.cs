// Own class of the game: shared references to the scene's managers and the current level's data.
using System.Linq;
using UnityEngine;
using Goon.Prototype;

namespace Goon
{
	public static class ObjectReferences
	{
		/// <summary>
		/// Set by the pool itself in its Awake.
		/// </summary>
		public static PrefabPool PrefabPool;

		/// <summary>
		/// Set by the head itself in its Awake.
		/// </summary>
		public static MonsterHead monsterHead;

		static MonsterController monsterController;
		static ProtoGameManager protoGameManager;

		public static LevelData CurrentLevelData
		{
			get { return LevelData.ForLevel(GameManager.Level); }
		}

		/// <summary>
		/// The monster of the scene: the object that carries its controller and walks the path.
		/// Found on first use in each scene, also while it waits inactive for the game to begin.
		/// </summary>
		public static MonsterController monster
		{
			get
			{
				if (monsterController == null) {
					monsterController = Resources.FindObjectsOfTypeAll<MonsterController>().FirstOrDefault();
				}
				return monsterController;
			}
		}

		/// <summary>
		/// Found on first use in each scene, since prototype scripts read it in their Awake.
		/// </summary>
		public static ProtoGameManager PrototypeGameManager
		{
			get
			{
				if (protoGameManager == null) {
					protoGameManager = Object.FindObjectOfType<ProtoGameManager>();
				}
				return protoGameManager;
			}
		}
	}
}
