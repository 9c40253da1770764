using com.unity3d.player;
using obey.quiet;
using UnityEngine;
using Xunit;

public class BridgeTests
{
    readonly Evledex4Unity bridge = Game.Start();

    [Fact]
    public void InstanceStartsBothSdksAndRegistersTheCallbackObjects()
    {
        // Both SDKs must have been handed the very same activity object, not merely equal ones.
        Assert.Same(UnityPlayer.currentActivity, ShowApi.activity);
        Assert.Same(UnityPlayer.currentActivity, PayApi.activity);
        Assert.Equal("AdVedioCallBack", ShowApi.handleName);
        Assert.Equal("PayCallback", PayApi.handleName);
        Assert.Same(GameObject.Find("AdVedioCallBack"), AdVedioCallBack.Instance.gameObject);
        Assert.Same(GameObject.Find("PayCallback"), AdPayCallback.Instance.gameObject);
    }

    [Fact]
    public void BannerShowsUnlessNoAdsAndCloses()
    {
        bridge.ShowBanner("top");
        Assert.Equal("top", ShowApi.banner);
        bridge.CloseBanner();
        Assert.Null(ShowApi.banner);
        PlayerPrefs.SetInt("NoAds", 1);
        bridge.ShowBanner("top");
        Assert.Null(ShowApi.banner);
    }

    [Fact]
    public void DelayedFullScreenAdWaitsForRealTimeAndCanBeCancelled()
    {
        // After 0.1 s of clock nothing is shown and after 0.25 s in total ad "11" is, which pins
        // the delay between those two times.
        bridge.ShowDelayFullScreen("11");
        PlayerLoop.Frame(0.1f);
        Assert.Null(ShowApi.fullAd);
        PlayerLoop.Frame(0.15f);
        Assert.Equal("11", ShowApi.fullAd);

        ShowApi.fullAd = null;
        bridge.ShowDelayFullScreen("12");
        PlayerLoop.Frame(0.1f);
        bridge.CancelPauseAd();
        PlayerLoop.Frame(1);
        Assert.Null(ShowApi.fullAd);
    }

    [Fact]
    public void VideoRewardRunsOnlyOnTheAnswerOne()
    {
        int rewards = 0;
        // The callback is set after the call and still counts, because showVideo's "1" answer
        // waits in the PlayerLoop queue until the next frame.
        bridge.ShowVideoAd("1");
        AdVedioCallBack.Instance.SetCallback(() => rewards++);
        Assert.Equal(0, rewards);
        PlayerLoop.Frame(0.02f);
        Assert.Equal(1, rewards);
        // Direct answers of "0" and "" leave the count at 1, so only "1" rewards.
        AdVedioCallBack.Instance.handleResult("0");
        AdVedioCallBack.Instance.handleResult("");
        Assert.Equal(1, rewards);
    }

    [Fact]
    public void MoreGameReachesTheSdk()
    {
        bridge.MoreGame();
        Assert.Equal("more games shown: moregame", ShowApi.last);
    }

    [Fact]
    public void ExitShowsAdThirteenThenTheDialogAndSkipsTheAdWithNoAds()
    {
        // The final line is the dialog, so with ads allowed ad "13" is shown before the exit
        // dialog.
        bridge.ExitGame();
        Assert.Equal("13", ShowApi.fullAd);
        Assert.Equal("exit dialog: Are you sure exit game?", ShowApi.last);
        ShowApi.fullAd = null;
        PlayerPrefs.SetInt("NoAds", 1);
        bridge.ExitGame();
        Assert.Null(ShowApi.fullAd);
        Assert.Equal("exit dialog: Are you sure exit game?", ShowApi.last);
    }

    [Fact]
    public void RewardDialogsToastTheirAmounts()
    {
        // The three-argument form doubles every amount: 50, 1 and 7 toast as 100, 2 and 14; the
        // two-argument form doubles coins and exp the same way.
        bridge.ShowVideoRewardDlg(50, 1, 7);
        Assert.Equal("toast: Congratulations! Get a double rewards, Coin: 100, Diamond: 2, Exp:14", ShowApi.last);
        bridge.ShowVideoRewardDlg(50, 7);
        Assert.Equal("toast: Congratulations! Get a double rewards,  Coin: 100, Exp:14", ShowApi.last);
        // With a bool the amount is not doubled; true toasts it as coins and false as diamonds.
        bridge.ShowVideoRewardDlg(50, true);
        Assert.Equal("toast: Congratulations! Get rewards, Coin: 50", ShowApi.last);
        bridge.ShowVideoRewardDlg(3, false);
        Assert.Equal("toast: Congratulations! Get rewards, Diamon: 3", ShowApi.last);
    }

    [Fact]
    public void DailyBonusOpensAfterMoreThanADay()
    {
        Assert.True(bridge.IsCanShowDailyBonus());
        bridge.SetDailyBonusDayAndTime();
        Assert.False(bridge.IsCanShowDailyBonus());
        Assert.Equal(1, bridge.GetDailyBonusDay());
        // Putting the last bonus time 86401 below the fake server time, one more than the 86400
        // seconds in a day, makes the bonus available again.
        PlayerPrefs.SetInt("LastBonusTimeTicks", (int)bridge.GetFakeServerTime() - 86401);
        Assert.True(bridge.IsCanShowDailyBonus());
    }
}
