using UnityEngine;

// class is pretty much just for SheepIdleAudioPlayer, which plays more frequently when sheepInPlay is high
namespace Goon {
	public class SheepCounter : GoonBehaviour
	{
        /// <summary>
        /// Shared by all sheep and changed on enable and disable, so pooled sheep count only while
        /// active.
        /// </summary>
        static public int sheepInPlay = 0;

		private void OnEnable () {
			// count sheep on scene startup
			sheepInPlay++;
		}//OnEnable

		private void OnDisable () {
			// count sheep on scene destroy
			sheepInPlay--;
		}//OnDisable
	}
}
