/*
 * Pause hides the in-game panel, pauses game time and shows the pause panel; Unpause reverses
 * these steps in mirror order. Either panel may be left unassigned, in which case its step is
 * skipped.
 */
namespace Goon
{
	using UnityEngine;
	
	public class PauseGameButton : MonoBehaviour
	{	
		[SerializeField]
		private dfPanel inGamePanel;
		[SerializeField]
		private dfPanel pausePanel;
		
		public void Pause()
		{
			Debug.Log("Pause");
			if (inGamePanel != null)
			{
				inGamePanel.IsEnabled = inGamePanel.IsVisible = false;
			}
			
			TimeManager.PauseGame();
			
			if (pausePanel)
			{
				pausePanel.IsEnabled = pausePanel.IsVisible = true;
			}
		}
		
		public void Unpause()
		{
			if (pausePanel)
			{
				pausePanel.IsEnabled = pausePanel.IsVisible = false;
			}
			
			TimeManager.UnpauseGame();
			
			if (inGamePanel != null)
			{
				inGamePanel.IsEnabled = inGamePanel.IsVisible = true;
			}
		}
	}
}
