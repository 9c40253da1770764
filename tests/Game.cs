using obey.quiet;
using UnityEngine;
using Xunit;

// The scripts keep static singletons, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    /// <summary>
    /// Lets the last test's answers arrive, then starts from clean prefs, a fresh scene, no icon,
    /// ad or pending delay, and unpaid billing.
    /// </summary>
    public static Evledex4Unity Start()
    {
        PlayerLoop.Frame(1);
        PlayerPrefs.DeleteAll();
        Program.LoadScene();
        Evledex4Unity bridge = Evledex4Unity.Instance;
        bridge.HiddenVideoIcon();
        bridge.CancelPauseAd();
        AdVedioCallBack.Instance.InitFreePlaneState();
        AdVedioCallBack.Instance.isfreeBoxReady = AdVedioCallBack.Instance.canRelive = true;
        ShowApi.banner = ShowApi.fullAd = ShowApi.last = null;
        PayApi.paid = false;
        return bridge;
    }
}
