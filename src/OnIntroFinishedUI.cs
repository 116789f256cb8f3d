/*
 * Forwards the finish-intro event to OnIntroFinished, invoking it only when something has
 * subscribed.
 */
namespace Goon
{
	using UnityEngine;
	
	public class OnIntroFinishedUI : GoonBehaviour 
	{
		
		public System.Action OnIntroFinished;
		
		private void OnEnable()
		{
			EventManager.Game.OnFinishIntro += EnableInGameUI;
		}
		
		private void OnDisable()
		{
			EventManager.Game.OnFinishIntro -= EnableInGameUI;
		}
		
		private void EnableInGameUI()
		{
			if (OnIntroFinished != null)
			{
				OnIntroFinished();
			}
		}
	}
}
