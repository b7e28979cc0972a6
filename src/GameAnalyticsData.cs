/*
 * Serializable counter of player deaths that starts at zero when constructed.
 */
using UnityEngine;

[System.Serializable]
public class GameAnalyticsData
{
    public int playerDeadCount;
    public GameAnalyticsData()
    {
        playerDeadCount = 0;
    }
}
