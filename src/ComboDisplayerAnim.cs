/*
 * Shows and hides a combo label in response to ComboTracker events, turning it red when a combo
 * breaks and restoring it on game reset. Enabling hides the label until the first increment makes
 * it visible. PostAnimationReset puts position, opacity, visibility and color back to their
 * starting values.
 */
namespace Goon
{
	using UnityEngine;
	
	public class ComboDisplayerAnim : GoonBehaviour 
	{
		private dfLabel comboLabel;
		private dfTweenVector3 positionTween;
		public System.Action OnComboBroken;

		private void Awake()
		{
			comboLabel = GetComponent<dfLabel>();
			positionTween = GetComponent<dfTweenVector3>();
		}
		
		private void OnEnable()
		{
			EventManager.Game.OnGameReset += PostAnimationReset;
			ComboTracker.OnComboIncremented += OnIncrementCombo;
			ComboTracker.OnComboBroken += BrokenCombo;
			comboLabel.IsVisible = false;
		}
		
		private void OnDisable()
		{
			EventManager.Game.OnGameReset -= PostAnimationReset;
			ComboTracker.OnComboIncremented -= OnIncrementCombo;
			ComboTracker.OnComboBroken -= BrokenCombo;
		}
		
		private void OnIncrementCombo()
		{
			comboLabel.IsVisible = true;
		}
		
		private void BrokenCombo()
		{	
			// The red tint is applied only when something has subscribed to OnComboBroken.
			if (OnComboBroken != null)
			{
				comboLabel.Color = Color.red;
				OnComboBroken();
			}
		}
		
		public void PostAnimationReset()
		{
			// Moving back to the tween's start value undoes whatever displacement the position
			// tween applied.
			comboLabel.RelativePosition = positionTween.StartValue;
			comboLabel.Opacity = 1;
			comboLabel.IsVisible = false;
			comboLabel.Color = Color.white;
		}
	}
}
