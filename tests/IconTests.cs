using obey.quiet;
using UnityEngine;
using Xunit;
using IconType = AdVedioCallBack.IconType;

public class IconTests
{
    readonly Evledex4Unity bridge = Game.Start();
    /// <summary>
    /// Read after Game.Start has built the scene, since field initializers run in declaration
    /// order.
    /// </summary>
    readonly AdVedioCallBack ads = AdVedioCallBack.Instance;

    [Fact]
    public void IconFormsShowTheirIconsAndATapOutsideHidesOnlyPopAndRewardIcons()
    {
        bridge.ShowVideoIcon();
        Assert.Equal("p20", ShowApi.icon);
        // A tap at (10, 10) leaves the default icon "p20" in place.
        PlayerLoop.Tap(10, 10);
        PlayerLoop.Frame(0.02f);
        Assert.Equal("p20", ShowApi.icon);
        bridge.ShowVideoIcon("p2302");
        Assert.Equal("p2302", ShowApi.icon);
        // A request for "p99" while "p22b" shows leaves "p22b".
        bridge.ShowVideoIcon("p22b");
        bridge.ShowVideoIcon("p99");
        Assert.Equal("p22b", ShowApi.icon);
        bridge.HiddenVideoIcon();
        Assert.Null(ShowApi.icon);
        bridge.ShowVideoIcon("p21");
        // The same outside tap that kept "p20" hides "p21".
        PlayerLoop.Tap(10, 10);
        PlayerLoop.Frame(0.02f);
        Assert.Null(ShowApi.icon);
    }

    [Fact]
    public void TappedIconsPlayTheirVideoAndGiveTheirReward()
    {
        // The gold-coin icon needs one frame to appear; the tap on the next frame plays video 24,
        // and the 500 coins land a frame later.
        ads.ShowDelayIcon(IconType.goldCoin);
        PlayerLoop.Frame(0.02f);
        PlayerLoop.Tap(180, 190);
        PlayerLoop.Frame(0.02f);
        Assert.Equal("video played: 24", ShowApi.last);
        PlayerLoop.Frame(0.02f);
        Assert.Equal(500, GamePlayerprefs.instance.money);

        // With mission_coins at 100 the default icon's video 20 adds exactly 100, taking money
        // from 500 to 600, and the icon is gone afterward.
        ads.mission_coins = 100;
        bridge.ShowVideoIcon();
        PlayerLoop.Tap(100, 150);
        PlayerLoop.Frame(0.02f);
        Assert.Equal("video played: 20", ShowApi.last);
        PlayerLoop.Frame(0.02f);
        Assert.Equal(600, GamePlayerprefs.instance.money);
        Assert.Null(ShowApi.icon);
    }

    [Fact]
    public void DelayedIconsShowAFrameLaterUnlessCancelledOrNotReady()
    {
        ads.ShowDelayIcon(IconType.goldCoin);
        Assert.Null(ShowApi.icon);
        PlayerLoop.Frame(0.02f);
        Assert.Equal("p24", ShowApi.icon);
        bridge.HiddenVideoIcon();

        // Three requests that show nothing: a timesReward one that is cancelled, a relive one
        // while canRelive is false, and a freeBox one right after FreezerLauncher.
        ads.ShowDelayIcon(IconType.timesReward);
        ads.CancelShowDelayIcon();
        ads.canRelive = false;
        ads.ShowDelayIcon(IconType.relive);
        ads.FreezerLauncher();
        ads.ShowDelayIcon(IconType.freeBox);
        PlayerLoop.Frame(299);
        Assert.Null(ShowApi.icon);
        // By 301 s of clock after FreezerLauncher a fresh freeBox request shows "p2301" again.
        PlayerLoop.Frame(2);
        ads.ShowDelayIcon(IconType.freeBox);
        PlayerLoop.Frame(0.02f);
        Assert.Equal("p2301", ShowApi.icon);
    }

    [Fact]
    public void FreePlaneIconFollowsTheLocksAndTheCount()
    {
        // The free-plane image changes with each plane video and each unlock: "p2503", then
        // "p2502", "p2506" and "p2509".
        ads.ShowDelayIcon(IconType.freePlane);
        PlayerLoop.Frame(0.02f);
        Assert.Equal("p2503", ShowApi.icon);
        ads.VideoReward_Plane();
        PlayerLoop.Frame(0.02f);
        Assert.Equal("p2502", ShowApi.icon);
        MenuPlayerprefs.instance.save_plane_lock(1);
        ads.VideoReward_Plane();
        PlayerLoop.Frame(0.02f);
        Assert.Equal("p2506", ShowApi.icon);
        MenuPlayerprefs.instance.save_plane_lock(2);
        ads.VideoReward_Plane();
        PlayerLoop.Frame(0.02f);
        Assert.Equal("p2509", ShowApi.icon);
    }
}
