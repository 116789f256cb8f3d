/*
 * Clears saved scores and achievement data and sets the current level back to 1.
 */
namespace Goon
{
	using UnityEngine;
	
	public class DebugResetDataUI : GoonBehaviour 
	{
		public void ResetAllData()
		{
			Scores.ResetAll();
			GameManager.Level = 1;
			Debug.Log("All data cleared. (Current level set to 1.)");
			AchievementData.ResetAll();
		}
	}
}
