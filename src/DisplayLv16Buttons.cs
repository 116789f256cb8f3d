/*
 * When the current level equals levelToSetState, sets this button's visibility and enabled state
 * to setToEnabled; on any other level the button is left as it is.
 */
namespace Goon
{
	using UnityEngine;
	
	public class DisplayLv16Buttons : GoonBehaviour
	{
		[SerializeField] int levelToSetState;
		[SerializeField] bool setToEnabled;
		private dfButton buttonToEnable;
		
		private void Awake()
		{
			buttonToEnable = GetComponent<dfButton>();
		}
		
		public void SetButtonState()
		{
			if (GameManager.Level == levelToSetState)
			{
				buttonToEnable.IsVisible = buttonToEnable.IsEnabled = setToEnabled;
			}
		}
	}
}
