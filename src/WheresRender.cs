/*
 * On a tap of the trigger, stops the leash spinning, replays the clip from the start at an
 * optional fixed speed, then after the clip's duration completes the RENDER achievement and
 * deactivates this object.
 */
using UnityEngine;
using System.Collections;

namespace Goon
{
	
	public class WheresRender : GoonBehaviour {
		
		[SerializeField]
		private Tappable trigger;
		[SerializeField]
		private TerrierLeash rendersLeash;
		
		[SerializeField]
		private string clipName = string.Empty;
		[SerializeField]
		private float clipSpeed = 1f;
		[SerializeField]
		private bool overrideClipSpeed = true;
	
		void OnEnable() {
			trigger.Tap += OnRenderTriggered;
		}
		
		void OnDisable() {
			trigger.Tap -= OnRenderTriggered;
		}
		
		private void OnRenderTriggered() {
			rendersLeash.rotating = false;
			// A repeated tap replaces the earlier wait, so the terrier leaves after the last clip.
			StopAllCoroutines();
			
			animation[clipName].time = 0f;
			
			if (overrideClipSpeed) {
				animation[clipName].speed = clipSpeed;
			}
			
			animation.Play(clipName);
			
			StartCoroutine(WaitThenAchievement());
		}
		
		private IEnumerator WaitThenAchievement() {
			// Play time is length divided by speed: a 2 s clip at speed 0.5 gives a 4 s wait.
			float duration = animation[clipName].length/animation[clipName].speed;
			
			float t = 0f;
			while (t<duration) {
				yield return null;
				t+=TimeManager.DeltaTime();
			}
			
			// even if he lost!
			SocialIntegration.CompleteAchievement(SocialIntegration.Achievements.RENDER);
			
			// Waits one more frame after the achievement before hiding the object.
			yield return null;
			
			this.gameObject.SetActive(false);
		}
				
	}
}
