using System;
using UnityEngine;

/// <summary>
/// Counts down the time an offer has left, to the second, until the offer's time or its gacha's end,
/// whichever comes first.
/// </summary>
public class TimeCountdownDisplay : MonoBehaviour
{
    [SerializeField] private UILabel _label;

    private float _endTime;

    // timeLeft in seconds; endAt in the server's milliseconds.
    public void SetCountdown(long timeLeft, long endAt)
    {
        _endTime = Time.time + Math.Min(timeLeft, (endAt - TimeUtility.ServerTs) / 1000);
        Update();
    }

    private void Update()
    {
        TimeSpan left = TimeSpan.FromSeconds(Mathf.Max(0, Mathf.CeilToInt(_endTime - Time.time)));
        _label.text = string.Format("{0}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
    }
}
