/*
 * Raises the game-begin event when its tween completes, ignoring the sender.
 */
namespace Goon
{
	using UnityEngine;
	
	public class StartGameOnFadeUI : GoonBehaviour
	{
		public void OnTweenCompleted(dfTweenPlayableBase sender)
		{
			EventManager.Game.OnGameBegin();
		}
	}
}
