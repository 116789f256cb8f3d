/*
 * Writes the new in-game score into this label whenever ScoreKeeper reports a change; the previous
 * score passed with it is ignored.
 */
namespace Goon
{
	using UnityEngine;
	
	public class ScoreUpdaterUI : GoonBehaviour 
	{
		dfLabel label;
		
		private void Awake()
		{
			base.Awake();
			label = GetComponent<dfLabel>();
		}
		
		private void OnEnable()
		{
			ScoreKeeper.OnInGameScoreChanged += UpdateLabel;	
		}
		
		private void OnDisable()
		{
			ScoreKeeper.OnInGameScoreChanged -= UpdateLabel;	
		}
		
		private void UpdateLabel(float oldScore, float newScore)
		{
			label.Text = newScore.ToString();
		}
	}
}
