using UnityEngine;
using System.Collections;

namespace Goon
{
	
	/// Makes the monster behave like a monster.
	public class MonsterMover : ObjectMover {
			
		private float eventRange = 0.5f;
	
		protected override void StartMove(){
			StartCoroutine(Move());
		}
	
		private IEnumerator Move(){
			
			yield return null;
			
			// A null target means the sequence is done, and the move loop stops there.
			var targetWrapper = currentScript.Next();
			if(targetWrapper.HasValue){
				var target = targetWrapper.Value;
					
				var movement = target - transform.position;
				movement = movement.normalized;
				this.OnChangeDirection(movement);
			
				// Waits each frame until the monster passes the target on x. The target is taken
				// as lying to the left (-x), the way the path runs, and movement itself happens elsewhere.
				while(target.x < transform.position.x) {
					yield return null;
				}
			
				OnTargetReached();
				StartCoroutine(Move());
			}
		}
	}
}
