/*
 * Plays the assigned tween once, after delay seconds measured with TimeManager.DeltaTime from
 * Start.
 */
namespace Goon
{
  using System.Collections;
  using System.Collections.Generic;
  using UnityEngine;
  
  public class WaitThenTween : GoonBehaviour
  {
    [SerializeField] dfTweenComponentBase tween;
    [SerializeField] float delay = 1.0f;
    
    private void Start()
    {
      StartCoroutine(WaitThenPlayTween());
    }
    
    private IEnumerator WaitThenPlayTween()
    {
      float t = 0;      
      // Time is added after each yield, so a delay of 1 at 0.25 seconds per frame plays after four
      // frames, and a delay of 0 plays at once in Start.
      while(t < delay)
      {
        yield return null;
        t += TimeManager.DeltaTime();
      }
      tween.Play();
    }
  }
}
