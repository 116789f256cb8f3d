// Stand-in for the game-services plug-in: a local sign-in service, no network. Each action is
// printed through the host log as "[services] name(args)".
using System;
using UnityEngine;

public enum GPGLeaderboardTimeScope { Unknown, AllTime, Week, Today }

public static class PlayGameServices
{
	static bool signedIn;

	public static event Action authenticationSucceededEvent;

	static void Print(string call)
	{
		EngineHost.Log("[services] " + call);
	}

	public static bool isSignedIn()
	{
		return signedIn;
	}

	/// <summary>
	/// Sign-in always succeeds here, and the success event fires before authenticate returns. The
	/// real service signs in asynchronously and can fail.
	/// </summary>
	public static void authenticate()
	{
		Print("authenticate()");
		signedIn = true;
		if (authenticationSucceededEvent != null)
			authenticationSucceededEvent();
	}

	public static void signOut()
	{
		Print("signOut()");
		signedIn = false;
	}

	public static void showAchievements()
	{
		Print("showAchievements()");
	}

	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope)
	{
		Print("showLeaderboard(" + leaderboardId + ", " + timeScope + ")");
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		Print("unlockAchievement(" + achievementId + ", " + showsCompletionNotification + ")");
	}

	public static void incrementAchievement(string achievementId, int numSteps)
	{
		Print("incrementAchievement(" + achievementId + ", " + numSteps + ")");
	}

	public static void submitScore(string leaderboardId, long score)
	{
		Print("submitScore(" + leaderboardId + ", " + score + ")");
	}
}
