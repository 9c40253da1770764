/*
 * Checks the rewards from watched videos: plane unlocks by video count, the count and locks kept
 * across a reload, and mission multiples. The constructor runs Game.Start before reading
 * AdVedioCallBack.Instance. WatchPlaneVideos calls VideoReward_Plane directly, with no video or
 * frame.
 */
using obey.quiet;
using UnityEngine;
using Xunit;

public class RewardTests
{
    readonly AdVedioCallBack ads;

    public RewardTests()
    {
        Game.Start();
        ads = AdVedioCallBack.Instance;
    }

    void WatchPlaneVideos(int count)
    {
        for (int i = 0; i < count; i++)
            ads.VideoReward_Plane();
    }

    [Fact]
    public void PlaneVideosUnlockGryphonThenFlankerThenGiveCoins()
    {
        // Two videos leave one to go, the third unlocks plane 1 and hides its lock image, and the
        // count restarts at 0.
        WatchPlaneVideos(2);
        Assert.Equal("toast: You need watch 1 more videos!", ShowApi.last);
        WatchPlaneVideos(1);
        Assert.Equal(0, MenuPlayerprefs.instance.DS_Plane[1].islock);
        Assert.False(GarageUI.instance.planelock[1].enabled);
        Assert.Equal(0, ads.curPlaneState);
        // Four more leave Flanker-X locked and the fifth unlocks it; the ninth video in total,
        // with both planes free, gives 1000 coins and 2 diamonds.
        WatchPlaneVideos(4);
        Assert.Equal(1, MenuPlayerprefs.instance.DS_Plane[2].islock);
        WatchPlaneVideos(1);
        Assert.Equal("toast: Congratulations!Get Flanker-X.Enjoy now!", ShowApi.last);
        Assert.Equal(0, MenuPlayerprefs.instance.DS_Plane[2].islock);
        WatchPlaneVideos(1);
        Assert.Equal(1000, GamePlayerprefs.instance.money);
        Assert.Equal(2, GamePlayerprefs.instance.diamond);
    }

    [Fact]
    public void PlaneCountAndUnlocksSurviveARestart()
    {
        // Four videos unlock plane 1 and leave a count of 1, and both survive the reload: the lock
        // is read from "plane_lock1" and the count by a new component.
        WatchPlaneVideos(4);
        Program.LoadScene();
        Assert.Equal(0, MenuPlayerprefs.instance.DS_Plane[1].islock);
        Assert.Equal(1, MenuPlayerprefs.instance.DS_Plane[2].islock);
        // The old component stays on "AdVedioCallBack", so it must not answer for the new one.
        ads.SetCallback(null);
        ads.enabled = false;
        Assert.Equal(1, ads.gameObject.AddComponent<AdVedioCallBack>().curPlaneState);
    }

    [Fact]
    public void MissionRewardsAddSharesAndToastTheWhole()
    {
        GamePlayerprefs player = GamePlayerprefs.instance;
        ads.mission_coins = 100;
        ads.mission_diamonds = 2;
        ads.mission_exp = 10;
        // The double reward adds 100, 2 and 10 to the totals but toasts 200, 4 and 20.
        ads.VideoReward_Double();
        Assert.Equal(new[] { 100, 2, 10 }, new[] { player.money, player.diamond, player.exp });
        Assert.Equal("toast: Congratulations! Get a double rewards, Coin: 200, Diamond: 4, Exp:20", ShowApi.last);
        // The quintuple reward adds 400, 8 and 40, bringing the totals to the toasted 500, 10 and
        // 50.
        ads.VideoReward_Quintuple();
        Assert.Equal(new[] { 500, 10, 50 }, new[] { player.money, player.diamond, player.exp });
        Assert.Equal("toast: Congratulations! Get a quintple rewards, Coin: 500, Diamond: 10, Exp:50", ShowApi.last);
        // The 500 coins take money from 500 to 1000.
        ads.VideoReward_500Coins();
        Assert.Equal(1000, player.money);
        Assert.Equal("toast: Congratulations!Get reward: Gold X500.", ShowApi.last);
    }
}
