/*
 * Sets the current level to 17, the first level other labels treat as bonus.
 */
namespace Goon
{
	using UnityEngine;
	
	public class SetLevelAfterEndSplash : GoonBehaviour
	{
		public void SetLevelToFirstBonus()
		{
			GameManager.Level = 17;
		}
	}
}
