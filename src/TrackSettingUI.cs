/*
 * Shows GameManager.Environment as text in this label each time the track changes; it is not
 * filled in on enable.
 */
namespace Goon
{
	using UnityEngine;
	
	public class TrackSettingUI : GoonBehaviour
	{
		dfLabel trackLabel;
		
		private void Awake()
		{
			trackLabel = GetComponent<dfLabel>();
		}
		
		private void OnEnable()
		{
			EventManager.Game.OnTrackChanged += OnTrackChanged;
		}
		
		private void OnDisable()
		{
			EventManager.Game.OnTrackChanged -= OnTrackChanged;
		}
		
		private void OnTrackChanged()
		{
			trackLabel.Text = "" + GameManager.Environment;
		}
	}
}
