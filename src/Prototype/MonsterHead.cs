/*
 * Stores itself in ObjectReferences.monsterHead on Awake; a later instance replaces an earlier
 * one.
 */
using UnityEngine;

namespace Goon.Prototype
{
	[AddComponentMenu("Goon/Prototype/MonsterHead")]
	public class MonsterHead : MonoBehaviour
	{
		private void Awake()
		{
			ObjectReferences.monsterHead = this;
		}
	}
}
