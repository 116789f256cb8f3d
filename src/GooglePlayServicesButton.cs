/*
 * Opens the achievements screen when signed in to Google Play Games, otherwise starts sign-in.
 */
using UnityEngine;

public class GooglePlayServicesButton : MonoBehaviour 
{	
	public void ActivateOrLaunch()
	{	
		if(PlayGameServices.isSignedIn())
		{
			PlayGameServices.showAchievements();
		}
		else
		{
			Debug.Log("not signed in");
			PlayGameServices.authenticate();
		}
	}
}
