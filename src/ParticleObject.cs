using UnityEngine;
using System.Collections;

namespace Goon
{
	
	/// Executes FX routines when instantiated from Prefab pool
	public class ParticleObject : GoonBehaviour {
		
		/// FX for play, assigned by inspector
		[SerializeField]
		private ParticleSystem[] fxs;
		
	#region Unity API
		
		/// Runs fxs when prefab is enabled
		void OnEnable() {
			foreach (var fx in fxs) {
				fx.Play();
			}
			
			// Started after Play so the check in the first frame sees the effects as playing.
			StartCoroutine(RemoveWhenFinished());
		}
		
	#endregion
		
	#region Routines
		
		/// Returns object to pool after routine is finished
		private IEnumerator RemoveWhenFinished() {
			while (fxInProgress()) {
				yield return null;
			}
			// The pool finds the entry by the object's name, so the instance must keep its
			// prefab's name.
			ObjectReferences.PrefabPool.Remove(this.gameObject);
		}
		
	#endregion
		
	#region Utility
		
		/// Iteratively checks if FXs are playing
		private bool fxInProgress() {
			foreach (var fx in fxs) {
				if (fx.isPlaying) return true;
			}
			return false;
		}
		
	#endregion
		
	}
}
