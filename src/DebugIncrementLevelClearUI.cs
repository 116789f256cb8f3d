/*
 * Raises the stored highest cleared level by one, saves it and logs the new value.
 */
namespace Goon
{
	using UnityEngine;
	
	public class DebugIncrementLevelClearUI : GoonBehaviour 
	{
		public void IncrementLevelClear()
		{
			Scores.HighestLevel++;
			Scores.Save();
			Debug.Log("Highest level cleared incremented to " + Scores.HighestLevel);
		}
	}
}
