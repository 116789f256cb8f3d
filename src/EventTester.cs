using UnityEngine;
using System;

namespace Goon 
{
	public class EventTester : GoonBehaviour
	{
		private const string INSTANCE_NAME = "Event Tester";

		private static EventTester instance = null;
		/// <summary>
		/// Looks up the "Event Tester" GameObject on first access (making one if the scene has none)
		/// and adds the component to it if it has none.
		/// </summary>
		public static EventTester Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject go = GameObject.Find(INSTANCE_NAME);
					if (go == null)
					{
						Debug.Log(string.Format("No \"Event Tester\" GameObject found in scene."));
						go = new GameObject(INSTANCE_NAME);
					}
					
					instance = go.GetComponent<EventTester>();
					if (instance == null)
					{
						Debug.Log(string.Format("Creating new component EventTester for GameObject \"Event Tester\""));
						instance = go.AddComponent<EventTester>();
					}

					Debug.Log("Created new EventTester.");
				} 

				return instance;
			}
		}

		[SerializeField] private bool startEvent;

		#region LOBBY_SCREEN
		public Action TestEvent;
		#endregion

		private void Update()
		{
			// Ticking startEvent in the inspector fires TestEvent once; the flag is cleared first
			// so it does not fire again next frame.
			if (startEvent)
			{
				Debug.Log("TestEvent activated.");
				startEvent = false;
				if (TestEvent != null)
				{
					Debug.Log("TestEvent performing action.");
					TestEvent();
				}
			}
		}
	}
}
