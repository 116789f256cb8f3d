/*
 * Restores UI controls and game time, then raises game reset, and also game begin when
 * restartImmediately is set; PlayNextLevel does the same after advancing the level.
 */
namespace Goon
{
	using UnityEngine;
	
	public class ReturnToMainButtonUI : GoonBehaviour
	{
		public dfControl[] hideControls;
		public dfControl[] showControls;
		[SerializeField] public bool restartImmediately;

		public void Reset()
		{
			ResetControlsAndTime();
			EventManager.Game.OnGameReset();
			
			if (restartImmediately)
			{
				EventManager.Game.OnGameBegin();
			}
		}
		
		public void PlayNextLevel()
		{
			ResetControlsAndTime();
			// Raising the level before the reset lets reset handlers see the new level.
			GameManager.Level += 1;
			EventManager.Game.OnGameReset();
			
			if (restartImmediately)
			{
				EventManager.Game.OnGameBegin();
			}
		}
		
		private void ResetControlsAndTime()
		{
			foreach (dfControl ctrl in hideControls)
			{
				ctrl.IsEnabled = ctrl.IsVisible = false;
			}
			foreach(dfControl ctrl in showControls)
			{
				ctrl.IsEnabled = ctrl.IsVisible = true;
				// Shown controls are also forced fully opaque, undoing any fade applied to them.
				ctrl.Opacity = 1.0f;
			}
			TimeManager.Instance[0].ResumeGroupTime();	
		}
	}
}
