/*
 * Exposes two public methods, neither of which performs any action.
 */
using UnityEngine;

public class GameCenterButton : MonoBehaviour 
{	
	public void ActivateOrLaunch()
	{	
		
	}
	
	public void CheckForDisable()
	{
		
	}
}
