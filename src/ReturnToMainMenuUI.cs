/*
 * After timeToDelay seconds, enables and shows the main menu panel on this object and plays the
 * assigned float tween.
 */
namespace Goon
{
	using UnityEngine;
	using System.Collections;
	
	public class ReturnToMainMenuUI : GoonBehaviour 
	{	
		[SerializeField] float timeToDelay;
		[SerializeField] dfTweenFloat floatTween;
		private dfPanel mainMenuPanel;
		
		private void Awake()
		{
			base.Awake();
			mainMenuPanel = GetComponent<dfPanel>();
		}
		
		public void SetStatesToActive()
		{
			StartCoroutine(DelayedEnable());
		}
		
		private IEnumerator DelayedEnable()
		{
			// WaitForSeconds follows Unity's scaled time, not TimeManager.
			yield return new WaitForSeconds(timeToDelay);
			mainMenuPanel.IsEnabled = true;
			mainMenuPanel.IsVisible = true;
			floatTween.Play();
		}
	}
}
