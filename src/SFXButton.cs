/*
 * Toggles sound effects on or off and keeps a check sprite visible and enabled exactly while they
 * are on, syncing it once at Start.
 */
namespace Goon
{
  using UnityEngine;
  
  public class SFXButton : GoonBehaviour
  {
    [SerializeField] dfSprite check;

    private void Start()
    {
      UpdateCheck();
    }

    public void Toggle()
    {
      SFXManager.On = !SFXManager.On;
      UpdateCheck();
    }
    
    public void UpdateCheck()
    {
      check.IsEnabled = check.IsVisible = SFXManager.On;
    }
  }
}
