/*
 * Fills up to three star sprites from the star count saved for the current level, refreshing on
 * every level change and game reset.
 */
namespace Goon
{
  using UnityEngine;
  
  public class MainMenuStarsUI : GoonBehaviour
  {
    [SerializeField] dfSprite star1;
    [SerializeField] dfSprite star2;
    [SerializeField] dfSprite star3;
    [SerializeField] string emptySpriteName;
    [SerializeField] string fullSpriteName;
  
    private void OnEnable()
    {
      EventManager.Game.OnLevelChanged += SetStarDisplay;
      EventManager.Game.OnGameReset += SetStarDisplay;
    }
    
    private void OnDisable()
    {
      EventManager.Game.OnLevelChanged -= SetStarDisplay;
      EventManager.Game.OnGameReset -= SetStarDisplay;
    }
    
    private void SetStarDisplay()
    {
      int levelStars = Scores.GetStars(GameManager.Level);
      // With 1 stored star only the first sprite is full; 3 or more fills all three.
      star1.SpriteName = levelStars >= 1 ? fullSpriteName : emptySpriteName;
      star2.SpriteName = levelStars >= 2 ? fullSpriteName : emptySpriteName;
      star3.SpriteName = levelStars >= 3 ? fullSpriteName : emptySpriteName;
    }
  }
}
