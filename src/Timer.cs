using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs delayed actions from its Update, so they never run inside the caller.
/// </summary>
public class Timer : MonoBehaviour
{
    public static Timer Instance;
    List<KeyValuePair<float, Action>> delays = new List<KeyValuePair<float, Action>>();
    public void DelayInvoke(float delay, Action action)
    {
        delays.Add(new KeyValuePair<float, Action>(Time.time + delay, action));
    }
    void Update()
    {
        foreach (var d in delays.ToArray())
        {
            if (Time.time >= d.Key)
            {
                delays.Remove(d);
                d.Value();
            }
        }
    }
}
