/*
 * Shows the saved score and star count for one fixed level, refreshing whenever ScoreKeeper
 * reports a final score; the reported value itself is ignored.
 */
namespace Goon
{
	using UnityEngine;
	
	public class HighScoreEntryDisplay : GoonBehaviour 
	{
		[SerializeField] int level;
		[SerializeField] dfLabel scoreLabel;
		[SerializeField] dfSprite star1Sprite;
		[SerializeField] dfSprite star2Sprite;
		[SerializeField] dfSprite star3Sprite;
		[SerializeField] string emptySpriteName;
		[SerializeField] string fullSpriteName;
		
		private void OnEnable()
		{
			ScoreKeeper.OnFinalScoreChanged += UpdateScoresAndStars;	
		}
		
		private void OnDisable()
		{
			ScoreKeeper.OnFinalScoreChanged -= UpdateScoresAndStars;	
		}
		
		private void UpdateScoresAndStars(float unused)
		{
			// The display is not filled on enable, only when the event fires.
			scoreLabel.Text = Scores.GetScore(level).ToString();
			int stars = Scores.GetStars(level);
			// Stars fill in order: a stored count of 2 fills the first two sprites and leaves the
			// third empty.
			star1Sprite.SpriteName = (stars >= 1 ? fullSpriteName : emptySpriteName);
			star2Sprite.SpriteName = (stars >= 2 ? fullSpriteName : emptySpriteName);
			star3Sprite.SpriteName = (stars >= 3 ? fullSpriteName : emptySpriteName);
		}
	}
}
