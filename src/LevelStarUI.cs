/*
 * Subscribes to level changes and, on each one, compares its starValue with the stars stored for
 * the current level.
 */
namespace Goon
{
	using UnityEngine;
	
	public class LevelStarUI : GoonBehaviour 
	{
		[InitComponent] dfSprite starSprite;
		[SerializeField] int starValue;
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
			if (starValue < Scores.GetStars(GameManager.Level))
			{
			}
		}
	}
}
