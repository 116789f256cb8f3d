/*
 * Shows this leaderboard button only while signed in to Google Play Games, rechecking when
 * leaderboards become visible or a sign-in occurs, and opens the all-time leaderboard for its
 * level when clicked.
 */
namespace Goon
{
  using UnityEngine;
  
  public class GooglePlayLeaderboardButton : GoonBehaviour
  {
    [InitComponent]
    private dfControl control = null;
    [Range(1, GameManager.LAST_LEVEL)]
    public int level = 1;
    
    private void OnEnable()
    {
      EventManager.UI.OnLeaderboardsVisible += SetVisibility;
      EventManager.Social.OnSignIn += SetVisibility;
    }
    
    private void OnDisable()
    {
      EventManager.UI.OnLeaderboardsVisible -= SetVisibility;
      EventManager.Social.OnSignIn -= SetVisibility;
    }
    
    private void SetVisibility()
    {
      control.IsVisible = control.IsEnabled = PlayGameServices.isSignedIn();
    }
    
    public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
    {
      // level indexes googlePlayLeaderboardIDs directly, so the table needs an entry at each index
      // from 1 to LAST_LEVEL.
      PlayGameServices.showLeaderboard(SocialIntegration.googlePlayLeaderboardIDs[level], GPGLeaderboardTimeScope.AllTime);
    }
  }
}
