using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Times as the GUI shows them.
/// </summary>
public static class TimeFormatUtils
{
    public enum Style
    {
        // Minutes and seconds in two digits each ("04:05"), hours in front once there are any.
        WithZeros
    }

    // Empty for a negative time.
    public static string FormatSeconds(long seconds, Style style)
    {
        if (seconds < 0)
            return string.Empty;
        TimeSpan t = TimeSpan.FromSeconds(seconds);
        return t.TotalHours >= 1 ? string.Format("{0}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds) : string.Format("{0:00}:{1:00}", t.Minutes, t.Seconds);
    }

    // Counts down the seconds in real time, showing the time left on the label (if any) every interval.
    public static IEnumerator CountdownTimer(float seconds, UILabel label, Style style, float updateInterval)
    {
        float end = Time.realtimeSinceStartup + seconds;
        for (float left = seconds; left > 0; left = end - Time.realtimeSinceStartup)
        {
            if (label != null)
                label.text = FormatSeconds((long)Mathf.Ceil(left), style);
            float next = Time.realtimeSinceStartup + Mathf.Min(updateInterval, left);
            while (Time.realtimeSinceStartup < next)
                yield return null;
        }
    }
}
