/*
 * Builds a name-to-event lookup from the serialized events array on Awake.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

[AddComponentMenu("Audio/Sound Theme")]
public class SoundTheme : MonoBehaviour
{
    public SoundTheme baseTheme;

    public SoundThemeEvent[] events;
    [NonSerialized]
    private Dictionary<string, SoundThemeEvent> mEvents;

    void Awake()
    {
        mEvents = new Dictionary<string,SoundThemeEvent>();
        // A null array leaves the lookup empty rather than null.
        if (events != null)
        {
            foreach (SoundThemeEvent evt in events)
            {
                // The first event with a given name wins. Later duplicates are logged as errors
                // and skipped.
                if (mEvents.ContainsKey(evt.eventName))
                {
                    Debug.LogError("Duplicate event name " + evt.eventName + "  in sound theme " + gameObject.name);
                    continue;
                }
                mEvents.Add(evt.eventName, evt);
            }
        }
    }
}
