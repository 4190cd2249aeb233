/*
 * Checks the chest's countdown text and its locked and unlocked objects. SaveUnlockIn stores a
 * moment as DateTime.ToBinary text under UnlockChestTime and rebuilds the scene so the chest
 * starts from it. Without a saved moment, as after SceneTest's DeleteAll, the chest is expected to
 * wait the scene's 36 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChestTests : SceneTest
{
    static string Info() => Get<Text>("chestInfo").text;

    static void SaveUnlockIn(double hours)
    {
        PlayerPrefs.SetString("UnlockChestTime", DateTime.Now.AddHours(hours).ToBinary().ToString());
        World.Build();
    }

    [Fact]
    public void NewChestCountsDownLocked()
    {
        Assert.StartsWith("Get 100 cash in 0 : 0 : 3", Info());
        // 35 or 36 is the 36-second wait less the moments spent before the text is filled.
        Assert.Contains(Get<Text>("sec").text, new[] { "35", "36" });
        Assert.True(Find("locked").activeInHierarchy);
        Assert.False(Find("unlocked").activeInHierarchy);
    }

    [Fact]
    public void PassedChestOffersTheCashAndGetRewardLocksItAgain()
    {
        SaveUnlockIn(-1);
        Assert.Equal("Get 100 cash in Now.", Info());
        Assert.True(Find("unlocked").activeInHierarchy);

        Get<ChestByTime>("chest").GetReward();
        Assert.Equal(100, Constants.Coins);
        Assert.True(Find("locked").activeInHierarchy);
        Assert.StartsWith("Get 100 cash in 0 : 0 : 3", Info());
        TimeSpan left = DateTime.FromBinary(long.Parse(PlayerPrefs.GetString("UnlockChestTime"))) - DateTime.Now;
        Assert.InRange(left.TotalSeconds, 35, 36);
    }

    [Fact]
    public void ChestMoreThanADayAwayShowsItsWholeHours()
    {
        SaveUnlockIn(26);
        Assert.Contains(Get<Text>("hours").text, new[] { "25", "26" });
        Assert.StartsWith("Get 100 cash in " + Get<Text>("hours").text + " : ", Info());
    }
}
