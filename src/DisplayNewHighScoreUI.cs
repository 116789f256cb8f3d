/*
 * Swaps a "you did it" sprite for a new-high-score sprite when ScoreKeeper reports a new high
 * score, and swaps back on game reset. Each swap sets both the component's enabled flag and the
 * sprite's IsVisible.
 */
namespace Goon
{
  using UnityEngine;
  
  public class DisplayNewHighScoreUI : GoonBehaviour 
  {
    [SerializeField] dfSprite youDidItSprite;
    [SerializeField] dfSprite newHighScoreSprite;
    
    private void OnEnable()
    {
      EventManager.Game.OnGameReset += OnGameReset;
    }
    
    private void OnDisable()
    {
      EventManager.Game.OnGameReset -= OnGameReset;
    }
    
    public void ShowNewHighScoreLabel()
    {
      // Without a new high score this call changes nothing, leaving the state from the last reset.
      if(ScoreKeeper.hasSetNewHighScore)
      {
        youDidItSprite.enabled = false;
        youDidItSprite.IsVisible = false;
        newHighScoreSprite.enabled = true;
        newHighScoreSprite.IsVisible = true;
      }
    }
    
    private void OnGameReset()
    {
      youDidItSprite.enabled = true;
      youDidItSprite.IsVisible = true;
      newHighScoreSprite.enabled = false;
      newHighScoreSprite.IsVisible = false;
    }
  }
}
