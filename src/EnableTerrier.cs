/*
 * Shows the terrier once the intro finishes, only on the configured level and while the RENDER
 * achievement is incomplete; a game reset hides it again.
 */
using UnityEngine;

namespace Goon
{
	
	public class EnableTerrier : MonoBehaviour {
		
		[SerializeField]
		private GameObject terrier;
		[SerializeField]
		private int level = 6;
	
		private void OnEnable() {
			EventManager.Game.OnFinishIntro += DetectEnableTerrier;
			EventManager.Game.OnGameReset += DisableTerrier;
		}
	
		private void OnDisable() {
			EventManager.Game.OnFinishIntro -= DetectEnableTerrier;
			EventManager.Game.OnGameReset -= DisableTerrier;
		}
	
		private void DetectEnableTerrier() {
			// If either check fails, the terrier's active state is left unchanged.
			if (GameManager.Level == level && !AchievementData.GetCompleted(SocialIntegration.Achievements.RENDER)) {
				terrier.SetActive(true);
			}
		}
		
		private void DisableTerrier() {
			terrier.SetActive(false);
		}
	}
}
