/*
 * Relays the game-lost, finish-lose and reset events to three public actions that other UI code
 * can hook.
 */
namespace Goon
{
	using UnityEngine;
	
	public class OnGameOverUI : GoonBehaviour  
	{	
		public System.Action OnGameLostUI;
		/// <summary>
		/// These two start as empty delegates, so they are invoked without a null check, while
		/// OnGameLostUI starts null and is checked first.
		/// </summary>
		public System.Action OnGameFinishedLost = () => { };
		public System.Action OnGameReset = () => { };
		
		private void OnEnable()
		{
			EventManager.Game.OnGameLost += ShowUIOnGameLost;
			EventManager.Game.OnFinishLose += RunOnGameFinishedLost;
			EventManager.Game.OnGameReset += RunOnGameReset;
		}
		
		private void OnDisable()
		{
			EventManager.Game.OnGameLost -= ShowUIOnGameLost;
			EventManager.Game.OnFinishLose -= RunOnGameFinishedLost;
			EventManager.Game.OnGameReset -= RunOnGameReset;
		}
		
		private void ShowUIOnGameLost()
		{
			if (OnGameLostUI != null)
			{
				OnGameLostUI();
			}
		}
		
		private void RunOnGameFinishedLost()
		{
			OnGameFinishedLost();
		}
		
		private void RunOnGameReset()
		{
			OnGameReset();
		}
	}
}
