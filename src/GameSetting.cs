/*
 * Stores a game clock and a respawn position in one serializable settings object. Hour and minute
 * change only through UpdateCurrentTime, which sets both together. The hour and minute getters,
 * the total in minutes and the H:MM text all read those two fields. Inspector values cover the
 * escape time, the seconds-to-minute rate and the use1HourKillPlayer flag.
 */
using UnityEngine;

[System.Serializable]
public class GameSetting
{
    [Header("Details")]
    public bool use1HourKillPlayer = true;

    /// <summary>
    /// Only the hour is serialized, so a saved or Inspector-set state restores the hour but not the
    /// minute.
    /// </summary>
    [SerializeField]    private float currentHour;
    private float currentMinute;

    [Space(5)]
    public float finalEscapeTime=60;

    public float secondsToMinute = 10;

    [HideInInspector]
    public bool StarTimeCounting = true;

    [HideInInspector]
    public Vector3 respawnPoint;

    private string oldString;
    private float oldHour, oldMinute;
    public string GetCurrentTime()
    {
        if (oldString != string.Empty)
        {
            // The hour is rounded with no padding and the minute is padded to two digits, so hour
            // 3 and minute 5 give "3:05", and hour 2.6 with minute 7.4 gives "3:07".
            return oldString = currentHour.ToString("0") + ":" + currentMinute.ToString("00");
        }

        if (oldHour != currentHour)
        {
            oldHour = currentHour;
            return oldString = currentHour.ToString("0") + ":" + currentMinute.ToString("00");
        }

        if (oldMinute != currentMinute)
        {
            oldMinute = currentMinute;
            return oldString = currentHour.ToString("0") + ":" + currentMinute.ToString("00");
        }

        return oldString;
    }


    [HideInInspector]
    public bool oldFile;
    public void UpdateCurrentTime(float currentHour, float currentMinute)
    {
        this.currentHour = currentHour;
        this.currentMinute = currentMinute;
    }

    public float GetCurrentMinute()
    {
        return currentMinute;
    }

    public float GetCurrentHour()
    {
        return currentHour;
    }

    public float GetTotalDuration()
    {
        // Converts the clock to minutes; for example, hour 1 and minute 30 give 90.
        return currentHour * 60f + currentMinute;
    }

    public void SetRespawnPosition(Vector3 position)
    {
        respawnPoint = position;
    }

    public Vector3 GetRespawnPosition()
    {
        return respawnPoint;
    }
}
