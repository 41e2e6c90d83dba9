using UnityEngine;
using System;

/// <summary>
/// The server's clock in Unix seconds. Login sets it from the server time; from then on it moves
/// with the engine's real time (Time.realtimeSinceStartup), so time spent paused counts too.
/// Before the first SetCurrentTimestamp it reads the seconds since start-up.
/// </summary>
public class TimeManager
{
    private static long m_lTimestamp = 0;
    private static float m_fSetTime = 0.0f;

    public static void SetCurrentTimestamp(long timestamp)
    {
        m_lTimestamp = timestamp;
        m_fSetTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Whole seconds only: the part of a second passed since the set is dropped.
    /// </summary>
    public static long GetCurrentTimestamp()
    {
        return m_lTimestamp + (long)(Time.realtimeSinceStartup - m_fSetTime);
    }

    /// <summary>
    /// The result is in UTC; callers that need the server's local hour add the offset themselves.
    /// </summary>
    public static DateTime DateTimeFromUnixTimestamp(long timestamp)
    {
        DateTime hEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        return hEpoch.AddSeconds(timestamp);
    }
}
