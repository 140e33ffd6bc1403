/*
 * Listeners combine into one multicast delegate per name in a static map; dispatch calls them all,
 * in the order they were added.
 */
using System.Collections.Generic;

/// <summary>
/// Hands named game events to the listeners of that name.
/// </summary>
public static class EventDispatcher
{
	public delegate void EventListener(string eventName);

	private static Dictionary<string, EventListener> listeners = new Dictionary<string, EventListener>();

	public static void AddEventListener(string eventName, EventListener listener)
	{
		EventListener existing;
		listeners.TryGetValue(eventName, out existing);
		// A missing name leaves existing null, so the sum is just listener.
		listeners[eventName] = existing + listener;
	}

	public static void DispatchEvent(string eventName)
	{
		EventListener listener;
		if (listeners.TryGetValue(eventName, out listener) && listener != null)
			listener(eventName);
	}
}
