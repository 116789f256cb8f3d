/*
 * On game reset, sets this control's enabled and visible flags to the configured values and, if
 * the control is a label, replaces its text with valueOfText.
 */
namespace Goon
{
	using UnityEngine;
	
	public class OnResetGameUI : GoonBehaviour 
	{	
		[SerializeField] string valueOfText;	
		[SerializeField] bool setEnabled;
		[SerializeField] bool setVisible;	
		[InitComponent]  dfControl control;
		
		private void OnEnable()
		{
			EventManager.Game.OnGameReset += OnGameReset;
		}
		
		private void OnDisable()
		{
			EventManager.Game.OnGameReset -= OnGameReset;
		}
		
		private void OnGameReset()
		{
			control.IsEnabled = setEnabled;
			control.IsVisible = setVisible;
			if (control is dfLabel)
			{
				((dfLabel)control).Text = valueOfText;
			}
		}
	}
}
