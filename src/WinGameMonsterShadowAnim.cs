using UnityEngine;

namespace Goon
{
	/// Animator for visual shadow behind the monster
	public class WinGameMonsterShadowAnim : GoonBehaviour {
		
		/// inspector assigned rate of animation
		[SerializeField]
		private float animSpeed;
		
		void Awake() {
			// Sets the clip speed once. A clip named ShadowFall must exist on the Animation
			// component.
			this.animation["ShadowFall"].speed = animSpeed;
		}			
		
		void OnEnable() {
			// Plays from the start each time the object is enabled.
			this.animation.Play("ShadowFall");
		}
	
	}
}
