// Own class of the game: the scene's walking speeds of sheep and people, one per speed tier.
using UnityEngine;

namespace Goon
{
	public class SheepleMoveManager : MonoBehaviour
	{
		public static SheepleMoveManager Instance;

		public float slowSpeed = 1;
		public float mediumSpeed = 2;
		public float fastSpeed = 3;
		public float veryFastSpeed = 4;

		void Awake()
		{
			Instance = this;
		}
	}
}
