/*
 * Hides and disables one set of controls, shows and enables another, then raises game reset
 * followed by game begin.
 */
namespace Goon
{
	using UnityEngine;
	
	public class RestartUI : MonoBehaviour
	{
		public dfControl[] hideControls;
		public dfControl[] showControls;
		
		public void Reset()
		{
			foreach (dfControl ctrl in hideControls)
			{
				ctrl.IsEnabled = ctrl.IsVisible = false;
			}
			// Showing runs second, so a control listed in both arrays ends up visible.
			foreach (dfControl ctrl in showControls)
			{
				ctrl.IsEnabled = ctrl.IsVisible = true;
			}
			EventManager.Game.OnGameReset();
			EventManager.Game.OnGameBegin();
		}
	}
}
