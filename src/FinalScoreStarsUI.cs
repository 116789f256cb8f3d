/*
 * Fills up to three star sprites by comparing the final score with the current level's one-, two-
 * and three-star thresholds each time ScoreKeeper reports a final score.
 */
namespace Goon
{
	using UnityEngine;
	
	public class FinalScoreStarsUI : GoonBehaviour 
	{
		[SerializeField] dfSprite star1;
		[SerializeField] dfSprite star2;
		[SerializeField] dfSprite star3;
		[SerializeField] string emptySpriteName;
		[SerializeField] string fullSpriteName;
		
		private void OnEnable()
		{
			ScoreKeeper.OnFinalScoreChanged += SetStarDisplay;	
		}
		
		private void OnDisable()
		{
			ScoreKeeper.OnFinalScoreChanged -= SetStarDisplay;	
		}
		
		private void SetStarDisplay(float score)
		{
			// Each star is checked on its own: with thresholds 100, 200 and 300, a score of 250
			// fills the first two stars and leaves the third empty.
			star1.SpriteName = score >= ObjectReferences.CurrentLevelData.oneStarScore ? fullSpriteName : emptySpriteName;
			star2.SpriteName = score >= ObjectReferences.CurrentLevelData.twoStarScore ? fullSpriteName : emptySpriteName;
			star3.SpriteName = score >= ObjectReferences.CurrentLevelData.threeStarScore ? fullSpriteName : emptySpriteName;
		}
	}
}
