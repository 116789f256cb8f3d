/*
 * Fades a pooled label out over lifetime seconds while shifting it vertically, then returns its
 * object to the prefab pool. Pausing hides the label and resuming shows it again; a game reset
 * deactivates the object.
 */
namespace Goon
{
	using System.Collections;
	using UnityEngine;
	
	public class FloatingText : GoonBehaviour
	{
		[HideInInspector] public float lifetime = 0f;
		[InitComponent] private dfLabel text = null;
		[SerializeField] private float movementPerSecond = 10f;
		
		
		private void OnEnable()
		{
			EventManager.Game.OnGameReset += OnReset;
			EventManager.Time.OnPaused += OnPause;
			EventManager.Time.OnResumed += OnUnpause;
			
			StartCoroutine(Fade());
		}
		
		private void OnDisable()
		{
			EventManager.Game.OnGameReset -= OnReset;
			EventManager.Time.OnPaused -= OnPause;
			EventManager.Time.OnResumed -= OnUnpause;
		}
		
		private IEnumerator Fade()
		{
				
			// Waiting one frame gives the spawner time to assign lifetime and position before they
			// are read here.
			yield return null;
		
			
			float t = lifetime;
			
			float y = text.RelativePosition.y;
			
			while (t > 0)
			{
				// Opacity falls linearly; with lifetime 2 and 0.5 seconds left it is 0.25.
				text.Opacity = t/lifetime;
				y -= movementPerSecond * TimeManager.DeltaTime();
				text.RelativePosition = new Vector3(text.RelativePosition.x, y, text.RelativePosition.z);
				
				yield return null;
				t -= TimeManager.DeltaTime();
			}
			
			ObjectReferences.PrefabPool.Remove(gameObject);
		}
		
		private void OnReset()
		{
			text.IsEnabled = text.IsVisible = true;
			// Deactivating triggers OnDisable, which drops the event handlers, and Unity stops the
			// running Fade coroutine.
			gameObject.SetActive(false);
		}
		
		private void OnPause()
		{
			text.IsEnabled = text.IsVisible = false;
		}
		
		private void OnUnpause()
		{
			text.IsEnabled = text.IsVisible = true;
		}
	}
}
