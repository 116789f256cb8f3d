/*
 * Swaps a combo sprite's image when ComboTracker's count hits one of the configured thresholds,
 * and hides the sprite on reset or after a countdown. spriteComboNames runs parallel to
 * comboDisplayThreshholds, so the name at index i goes with threshold i. BeginTimerHideSprite
 * starts the countdown, and a later threshold hit cancels it through StopAllCoroutines.
 */
namespace Goon
{
	using UnityEngine;
	using System.Collections;
	
	public class ComboSpriteDisplayer : GoonBehaviour 
	{
		
		[SerializeField]
		private string[] spriteComboNames;
		[SerializeField]
		private int[] comboDisplayThreshholds;
		[SerializeField]
		private string spriteComboBrokenName;
		[SerializeField]
		private float hideTimeAfterAnim;
		
		dfSprite comboSprite;
		public System.Action OnComboDisplayStart;
		
		private void Awake()
		{
			comboSprite = GetComponent<dfSprite>();
			comboSprite.IsVisible = false;
		}
		
		private void OnEnable()
		{
			ComboTracker.OnComboIncremented += UpdateDisplay;
			ComboTracker.OnComboBroken += UpdateBrokenCombo;
			EventManager.Game.OnGameReset += ResetDisplay;
		}
		
		private void OnDisable()
		{
			ComboTracker.OnComboIncremented -= UpdateDisplay;
			ComboTracker.OnComboBroken -= UpdateBrokenCombo;
			EventManager.Game.OnGameReset -= ResetDisplay;
		}
		
		private void UpdateDisplay()
		{
			// The last threshold acts as the upper bound and counts below 2 are ignored; with
			// thresholds {3, 5, 10}, a count of 5 selects spriteComboNames[1], while 4 or 11
			// changes nothing.
			if(ComboTracker.ComboCount >= 2 && ComboTracker.ComboCount <= comboDisplayThreshholds[comboDisplayThreshholds.Length - 1])
			{
				for (int i = 0; i < comboDisplayThreshholds.Length; i ++)
				{
					if(ComboTracker.ComboCount == comboDisplayThreshholds[i])
					{
						comboSprite.SpriteName = spriteComboNames[i];
						comboSprite.Color = ComboTracker.ComboColor;
						if (OnComboDisplayStart != null)
						{
							OnComboDisplayStart();
						}
						// Cancels a pending HideSpriteOnTimer so the new sprite is not hidden by
						// an older countdown.
						StopAllCoroutines();
						break;
					}
				}	
			}
		}
		
		private void UpdateBrokenCombo()
		{
			
		}
		
		private void ResetDisplay()
		{
			comboSprite.IsVisible = false;
		}
		
		public void BeginTimerHideSprite()
		{
			StartCoroutine(HideSpriteOnTimer());
		}
		
		private IEnumerator HideSpriteOnTimer()
		{
			float timer = hideTimeAfterAnim;
			
			// Time is subtracted after each yield, so a hideTimeAfterAnim of zero or less hides
			// the sprite without waiting a frame.
			while (timer > 0)
			{
				yield return null;
				timer -= TimeManager.DeltaTime();
			}
			comboSprite.IsVisible = false;
		}
	}
}
