/*
 * Toggles music on or off and keeps a check sprite visible and enabled exactly while music is on,
 * syncing it once at Start.
 */
namespace Goon
{
  using UnityEngine;
  
  public class MusicButton : GoonBehaviour
  {
    [SerializeField] dfSprite check;
    
    private void Start()
    {
      UpdateCheck();
    }
    
    public void Toggle()
    {
      MusicManager.On = !MusicManager.On;
      UpdateCheck();
    }
    
    public void UpdateCheck()
    {
      check.IsEnabled = check.IsVisible = MusicManager.On;
    }
  }
}
