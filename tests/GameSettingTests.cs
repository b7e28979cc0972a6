/*
 * Checks that GameSetting formats the clock with zero-padded minutes, totals the time in minutes
 * and stores the respawn point.
 */
using UnityEngine;
using Xunit;

public class GameSettingTests
{
    [Fact]
    public void ClockReadsHoursAndPaddedMinutesAndKeepsTheRespawnPoint()
    {
        var setting = new GameSetting();
        setting.UpdateCurrentTime(9, 5);
        setting.SetRespawnPosition(new Vector3(1, 2, 3));

        Assert.Equal("9:05", setting.GetCurrentTime());
        // 9 hours and 5 minutes give 9 × 60 + 5 = 545.
        Assert.Equal(545f, setting.GetTotalDuration());
        Assert.Equal(new Vector3(1, 2, 3), setting.GetRespawnPosition());
    }
}
