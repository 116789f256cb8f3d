/*
 * Each frame, fills this sliced sprite to the monster's fullness, so 0.25 fills a quarter.
 */
using UnityEngine;

namespace Goon.Prototype
{
	public class ProtoSheepEatBar : GoonBehaviour
	{
		private dfSlicedSprite dfSprite;
	
		private void Awake()
		{
			base.Awake();
			this.dfSprite = GetComponent<dfSlicedSprite>();
		}
	
		private void Update()
		{
			this.dfSprite.FillAmount = ObjectReferences.PrototypeGameManager.monsterPercentToFull;
		}
	}
}
