using System;
using obey.quiet;
using UnityEngine;
using Xunit;

public class PayTests
{
    readonly Evledex4Unity bridge = Game.Start();
    int paidId = -1;
    string paidStr;

    public PayTests()
    {
        AdPayCallback.Instance.SetCallback((int id) => paidId = id);
        AdPayCallback.Instance.SetCallback((string str) => paidStr = str);
    }

    [Fact]
    public void PaidAdFreeTurnsAdsOffAndCallsBack()
    {
        // Passing 2, one past the last pay id, leaves NoAds at 0.
        AdPayCallback.Instance.CheckADFree(Platform.coinSkus.Length);
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds", 0));
        PayApi.paid = true;
        // When paid, the next frame sets NoAds to 1 and both callbacks get ADFREE's id 0 and its
        // string "adfree"; later banner and full-screen requests then show nothing.
        bridge.Pay((int)PayID.ADFREE, bridge.GetPayString((int)PayID.ADFREE));
        PlayerLoop.Frame(0.02f);
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds", 0));
        Assert.Equal((int)PayID.ADFREE, paidId);
        Assert.Equal("adfree", paidStr);
        bridge.ShowBanner("top");
        bridge.ShowFullScreenAd("5");
        Assert.Null(ShowApi.banner);
        Assert.Null(ShowApi.fullAd);
    }

    [Fact]
    public void UnpaidGrantsNothing()
    {
        // Unpaid, PayApi answers "", so after the frame neither callback has run.
        bridge.Pay((int)PayID.BigFree, "bigfree");
        PlayerLoop.Frame(0.02f);
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds", 0));
        Assert.Equal(-1, paidId);
        Assert.Null(paidStr);
    }

    [Fact]
    public void PayStringsFollowPlatformCoinSkus()
    {
        Assert.Equal("bigfree", bridge.GetPayString((int)PayID.BigFree));
        // Index 2 lies past coinSkus' two entries.
        Assert.Throws<IndexOutOfRangeException>(() => bridge.GetPayString(Platform.coinSkus.Length));
    }
}
