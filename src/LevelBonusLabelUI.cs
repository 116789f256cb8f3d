/*
 * On each level change, labels levels above 16 as "BONUS" in yellow and the rest as "LEVEL" in
 * white.
 */
namespace Goon
{
	using UnityEngine;
	
	public class LevelBonusLabelUI : GoonBehaviour
	{
		[InitComponent] dfLabel label;
				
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
			label.Text = GameManager.Level > 16 ? "BONUS" : "LEVEL";
			label.Color = GameManager.Level > 16 ? Color.yellow : Color.white;
		}
	}
}
