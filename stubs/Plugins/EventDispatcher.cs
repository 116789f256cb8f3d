// Stand-in for the outside EventDispatcher utility (base of the sample Button): listeners added per
// event type receive what is dispatched for that type.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDispatcher : MonoBehaviour
{
	Dictionary<string, List<Action<object>>> listeners = new Dictionary<string, List<Action<object>>>();

	public void addEventListener(string type, Action<object> listener)
	{
		if (!listeners.ContainsKey(type))
			listeners[type] = new List<Action<object>>();
		listeners[type].Add(listener);
	}

	public void removeEventListener(string type, Action<object> listener)
	{
		if (listeners.ContainsKey(type))
			listeners[type].Remove(listener);
	}

	public void dispatch(string type, object data)
	{
		if (!listeners.ContainsKey(type))
			return;
		foreach (var listener in listeners[type].ToArray())
			listener(data);
	}
}
