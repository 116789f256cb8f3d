/*
 * Dims a level minus or plus control to the configured opacity at the edge of the selectable range
 * and shows it fully opaque elsewhere.
 */
namespace Goon
{
	using UnityEngine;
	
	public class MinusPlusGrayed : GoonBehaviour
	{
		[InitComponent] dfControl control;
		[SerializeField] bool minus = true;
		[SerializeField] float opacity = 0.5f;
		
		private void OnEnable()
		{
			EventManager.Game.OnLevelChanged += OnLevelChanged;
		}
		
		private void OnDisable()
		{
			EventManager.Game.OnLevelChanged -= OnLevelChanged;
		}
		
		private void OnLevelChanged()
		{
			if (minus)
			{
				control.Opacity = GameManager.Level == 1 ? opacity : 1.0f;
			}
			else 
			{
				// The plus side dims at the first uncleared level or at the last level: with
				// HighestLevel 4, level 5 is dimmed.
				control.Opacity = (GameManager.Level == Scores.HighestLevel + 1 || GameManager.Level == GameManager.LAST_LEVEL ) ? opacity : 1.0f;
			}
		}
	}
}
