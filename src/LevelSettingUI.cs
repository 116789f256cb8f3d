/*
 * Shows the current level number on each level change, counting levels after 16 from 1 again and
 * coloring them yellow.
 */
namespace Goon
{
	using UnityEngine;
	
	public class LevelSettingUI : GoonBehaviour
	{
		dfLabel levelLabel;
		
		private void Awake()
		{
			levelLabel = GetComponent<dfLabel>();
		}
		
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
			if (GameManager.Level <= 16)
			{
				levelLabel.Text = GameManager.Level.ToString();
				levelLabel.Color = Color.white;
			}
			else 
			{
				// Level 17 displays as 1 and level 20 as 4.
				levelLabel.Text = (GameManager.Level - 16).ToString();
				levelLabel.Color = Color.yellow;
			}
		}
	}
}
