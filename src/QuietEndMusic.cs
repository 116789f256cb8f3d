/*
 * Sets the current music volume to the configured level between 0 and 1.
 */
namespace Goon
{
	using UnityEngine;
	
	
	public class QuietEndMusic : MonoBehaviour
	{
		[Range(0f, 1.0f)]
		[SerializeField] float volume = 0.35f;
				
	    public void Quiet()
	    {
	    	MusicManager.SetCurrentVolume(volume);
	    }
	}
}
