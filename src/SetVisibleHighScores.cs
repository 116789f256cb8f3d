/*
 * Reveals the level and score panels for every level cleared so far, once on enable and again on
 * each final score.
 */
namespace Goon
{
	using UnityEngine;
	
	public class SetVisibleHighScores : GoonBehaviour 
	{	
		[SerializeField] dfPanel[] levelPanels;
		[SerializeField] dfPanel[] scorePanels;
		
		private void OnEnable()
		{
			UpdateHighScoresDisplay(0);
			ScoreKeeper.OnFinalScoreChanged += UpdateHighScoresDisplay;
		}
		
		private void OnDisable()
		{
			ScoreKeeper.OnFinalScoreChanged -= UpdateHighScoresDisplay;	
		}
		
		private void UpdateHighScoresDisplay(float unused)
		{
			// Panels are indexed from 0, so HighestLevel 3 shows entries 0 to 2 of both arrays,
			// and each array needs at least HighestLevel entries; panels are never hidden here.
			for(int i = 1; i  <= Scores.HighestLevel; ++i)
			{
				levelPanels[i-1].IsVisible = true;
				scorePanels[i-1].IsVisible = true;
			}
		}
	}
}
