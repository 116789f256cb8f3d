using UnityEngine;
using System.Collections;

namespace Goon
{
	
	/// Applies time setting for opening and closing monster's mouth thru level
	public class MonsterMouthLevelSetting : GoonBehaviour {
		
		/// local reference to monster control script
		[SerializeField]
		private MonsterController controller;
		
	#region Unity API
		
		void OnEnable() {
			// Mouth timings are applied again each time the level changes.
			EventManager.Game.OnLevelChanged += SetMouthMoveTimes;
		}
		
		void OnDisable() {
			EventManager.Game.OnLevelChanged -= SetMouthMoveTimes;
		}
		
	#endregion
		
	#region Methods	
		
		/// Applies level settings for monster's mouth
		private void SetMouthMoveTimes() {
			StartCoroutine(WaitThenSetTimes());
		}
		
		/// wait is for slight presumed writing priority offset when initializing
		private IEnumerator WaitThenSetTimes() {
			// wait until initialized
			yield return new WaitForEndOfFrame();
			controller.closeMouthDuration = ObjectReferences.CurrentLevelData.monsterClosedMouthDuration;
			controller.openMouthDuration = ObjectReferences.CurrentLevelData.monsterOpenMouthDuration;
		}
	
	#endregion
		
	}
}
