/*
 * Fills a sliced sprite by the fraction of required sheep eaten, refreshing when a sheep is eaten
 * or the game resets.
 */
namespace Goon
{
	using UnityEngine;
	
	public class MonsterFullnessUI : GoonBehaviour 
	{	
		private dfSlicedSprite dfSprite;
		
		private void Awake()
		{
			base.Awake();
			dfSprite = GetComponent<dfSlicedSprite>();
		}
		
		private void OnEnable()
		{
			EventManager.Game.OnSheepEaten += UpdateFeedUI;
			EventManager.Game.OnGameReset += UpdateFeedUI;
		}
		
		private void OnDisable()
		{
			EventManager.Game.OnSheepEaten -= UpdateFeedUI;
			EventManager.Game.OnGameReset -= UpdateFeedUI;
		}
		
		private void UpdateFeedUI()
		{
			// The float cast keeps the division fractional: 3 of 4 sheep gives 0.75, not 0.
			dfSprite.FillAmount = GameManager.SheepFed/(float)GameManager.SheepRequiredForVictory;
		}
	}
}
