/*
 * Forwards the finish-win event to OnGameWon, invoking it only when something has subscribed.
 */
namespace Goon
{
	using UnityEngine;
	
	public class OnGameWinUI : GoonBehaviour 
	{
		dfPanel gameWinPanel;
		public System.Action OnGameWon;
		
		private void OnEnable()
		{
			EventManager.Game.OnFinishWin += OnGameWin;
		}
		
		private void OnDisable()
		{
			EventManager.Game.OnFinishWin -= OnGameWin;
		}
		
		private void OnGameWin()
		{
			if (OnGameWon != null)
			{
				OnGameWon();
			}
		}
	}
}
