/*
 * Raises the UI leaderboards-visible event when called, but only if this control is currently
 * visible.
 */
namespace Goon
{
  using UnityEngine;
  
  public class LeaderboardVisibilityEvent : GoonBehaviour
  {
    [InitComponent]
    private dfControl control = null;
    
    public void CheckIsVisible()
    {
      if (control.IsVisible)
      {
        EventManager.UI.OnLeaderboardsVisible();
      }
    }
  }
}
