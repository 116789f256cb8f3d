/*
 * Global event hub: static Action fields grouped into nested classes, raised by invoking the field
 * and subscribed with +=. Every field starts as an empty lambda, so raising it with no subscribers
 * does nothing instead of throwing.
 */
using System;
namespace Goon
{
	public static class EventManager {
		public static class Screen{

			/// <summary>
			/// Assigning with = instead of += drops every earlier handler, and assigning null makes
			/// the next raise throw.
			/// </summary>
			public static Action OnAspectRatioChanged=()=>{};
			public static Action<float> OnScreenShake=a=>{};
		}

		public static class Game
		{
			public static Action OnTrackChanged=()=>{};	
			public static Action OnLevelChanged=()=>{};	
			
			public static Action OnGameBegin=()=>{};
			public static Action OnFinishIntro=()=>{};	
			public static Action OnGameReset=()=>{};	

			public static Action OnSheepEaten=()=>{};	
			public static Action OnPeopleEaten=()=>{};	
			public static Action OnGameWon=()=>{};	
			public static Action OnFinishWin=()=>{};	
			public static Action OnGameLost=()=>{};	
			public static Action OnFinishLose=()=>{};	
			public static Action OnHalfwayReached=()=>{};
		}

		public static class Time
		{
			public static Action OnPaused=()=>{};
			public static Action OnResumed=()=>{};
		}


		public static class UI
		{
			public static Action OnLeaderboardsVisible=()=>{};
		}

		public static class Social
		{
			public static Action OnSignIn=()=>{};
		}
	}
}
