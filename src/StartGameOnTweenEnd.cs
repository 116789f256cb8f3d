/*
 * When its tween completes, raises game begin and then hides and disables its own panel.
 */
namespace Goon
{
  using UnityEngine;
  
  public class StartGameOnTweenEnd : GoonBehaviour
  {
    [InitComponent] dfPanel thisPanel;
    
    public void OnTweenCompleted(dfTweenPlayableBase sender)
    {
      EventManager.Game.OnGameBegin();
      thisPanel.IsEnabled = thisPanel.IsVisible = false;
    }
  }
}
