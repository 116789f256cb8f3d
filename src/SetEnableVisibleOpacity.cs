/*
 * Makes this object's panel enabled, visible and fully opaque when SetPanelEnabledAndVisible is
 * called.
 */
namespace Goon
{
	using UnityEngine;
	
	public class SetEnableVisibleOpacity : GoonBehaviour 
	{	
		private dfPanel panel;
		
		private void Awake()
		{
			base.Awake();
			panel = GetComponent<dfPanel>();
		}
		
		public void SetPanelEnabledAndVisible()
		{
			panel.IsEnabled = true;
			panel.IsVisible = true;
			panel.Opacity = 1;
		}
	}
}
