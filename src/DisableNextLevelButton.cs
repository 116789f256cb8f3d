/*
 * Hides and disables this control once the current level is at or beyond LAST_LEVEL, and restores
 * it otherwise. Either state is written only when IsEnabled differs from it.
 */
namespace Goon
{
	using UnityEngine;
	
	public class DisableNextLevelButton : GoonBehaviour 
	{	
		[InitComponent] dfControl control;
		[SerializeField] dfControl parent;
		
		public void DisableIfFinalLevel()
		{
			if (GameManager.Level >= GameManager.LAST_LEVEL)
			{
				if (control.IsEnabled)
				{
					control.IsEnabled = control.IsVisible = false;
				}
			}
			else if (!control.IsEnabled)
			{
				control.IsEnabled = control.IsVisible = true;
			}
		}

	}
}
