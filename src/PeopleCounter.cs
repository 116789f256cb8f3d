using UnityEngine;

// class is pretty much just for PeopleIdleAudioPlayer, which plays more frequently when these numbers are high
namespace Goon {
	public class PeopleCounter : GoonBehaviour
	{
        /// <summary>
        /// Shared by all people and changed only on enable and disable, so pooled people count only
        /// while active. Changing isFemale while enabled unbalances the two.
        /// </summary>
        static public int maleCount = 0, femaleCount = 0;

		[SerializeField] private bool isFemale = false;

		private void OnEnable() {
			// count people on scene startup
			if(isFemale) femaleCount++;
			else maleCount++;
		}

		private void OnDisable() {
			// count people on scene destroy
			if(isFemale) femaleCount--;
			else maleCount--;
		}
	}
}
