/*
 * Fades a material colour property between a default and a rage colour over lerpDuration seconds,
 * started by BeginRage and reversed by EndRage; a game reset stops any running fade and restores
 * the default colour.
 */
using UnityEngine;
using System.Collections;

namespace Goon {
	
	/// <summary>
	/// Rage color.
	/// </summary>
	public class MonsterRageColor : GoonBehaviour {
		
		[SerializeField]
		private Color defaultColor;
		
		[SerializeField]
		private Color rageColor;
		
		[SerializeField]
		private SkinnedMeshRenderer monsterRenderer;
		private Material material;
		
		[SerializeField]
		private float lerpDuration = 0.25f;
		
		[SerializeField]
		private string colorProperty = "_Color";
		
		private void Awake() {
			base.Awake ();
			
			// Renderer.material gives this renderer its own material instance, so the fades change
			// only this monster.
			material = monsterRenderer.material;
			
			EventManager.Game.OnGameReset += OnReset;
		}
		
		private void OnDestroy() {
			EventManager.Game.OnGameReset -= OnReset;
		}
		
		public void BeginRage() {
			StartCoroutine(Rage());
		}
		
		private IEnumerator Rage() {
			float t = 0f;
			while (t<lerpDuration) {
				
				// With the default lerpDuration of 0.25, at t = 0.1 the colour is 40% of the way
				// to rageColor.
				material.SetColor(colorProperty,Color.Lerp(defaultColor,rageColor,t/lerpDuration));
				
				yield return null;
				t+=TimeManager.DeltaTime();
			}
			// Sets the exact end colour, since the loop exits before t/lerpDuration reaches 1.
			material.SetColor(colorProperty,rageColor);
		}
		
		public void EndRage() {
			StartCoroutine(Revert());
		}
		
		private IEnumerator Revert() {
			float t = 0f;
			while (t<lerpDuration) {
				
				material.SetColor(colorProperty,Color.Lerp(rageColor,defaultColor,t/lerpDuration));
				
				yield return null;
				t+=TimeManager.DeltaTime();
			}
			material.SetColor(colorProperty,defaultColor);
		}
		
		private void OnReset() {
			StopAllCoroutines();
			material.SetColor(colorProperty,defaultColor);
		}
	}
}
