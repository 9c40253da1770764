/*
 * Bridges rewarded and full-screen ads from Evledex4Unity to in-game rewards. Each frame,
 * LateUpdate checks which video icon was clicked, shows that video and stores a reward method as
 * the pending callback. The ad layer then reports back through handleResult, and a result of 1
 * runs that callback. Coroutines delay full-screen ads and icon display. A free-plane counter is
 * saved in PlayerPrefs and read back in Awake, so progress toward a plane unlock survives
 * restarts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class AdVedioCallBack : MonoBehaviour
{
    /// <summary>
    /// Pending reward. It is replaced by each SetCallback call and never cleared, so every later
    /// result of 1 runs it again.
    /// </summary>
    Action callback;
    static AdVedioCallBack mInstance;
    public static AdVedioCallBack Instance
    {
        get { return mInstance; }
    }

    /// <summary>
    /// Sets the static instance and keeps this object across scene loads. If a second copy wakes,
    /// it overwrites the instance.
    /// </summary>
    void Awake()
    {
        Debug.Log("+++AdVedioCallBack Awake: ");
        mInstance = this;
        DontDestroyOnLoad(gameObject);
        InitFreePlaneState();
    }

    /// <summary>
    /// Results other than 1 are ignored. int.Parse throws a FormatException on text that is not a
    /// number.
    /// </summary>
    public void handleResult(String result)
    {
        Debug.Log("+++AdVedioCallBack handleResult: " + result);
        if (string.IsNullOrEmpty(result))
        {
            return;
        }
        int result_num = int.Parse(result);
        if (result_num == 1)
        {
            Debug.Log("+++AdVedioCallBack" );
            if (callback != null)
                callback();
        }
    }
    /// <summary>
    /// In Evledex4Unity debug mode, the reward fires at once without a video being watched.
    /// </summary>
    public void SetCallback(Action action)
    {
        callback = action;
        if (Evledex4Unity.debug)
            callback();
    }
    /// <summary>
    /// Waits on Time.realtimeSinceStartup, so the 0.2-second delay also passes while Time.timeScale
    /// is zero.
    /// </summary>
    IEnumerator IEShowDelay(string adNumber)
    {
        Debug.Log("+++ IEnumerator IEShowDelay()");
        float time_delay=0.2f;
        if (adNumber=="11")
            time_delay=0.2f;
        else
            time_delay=0.2f; 
        float end_time = Time.realtimeSinceStartup + time_delay;
        while (Time.realtimeSinceStartup < end_time)
        {
            yield return 0;
        }
        Evledex4Unity.Instance.ShowFullScreenAd(adNumber);
        Debug.Log("+++ Show Delay Ad after "+time_delay+" seconds");
    }
#region newly added
    public void ShowDelayFullScreen(string adNumber)
    {
        Debug.Log("+++ void ShowDelayFullScreen(string adNumber)");
        // Starting the coroutine by its string name is what lets StopCoroutine("IEShowDelay") in
        // CancelPauseAd stop it.
        StartCoroutine("IEShowDelay", adNumber);
    }
    public void CancelPauseAd()
    {
        Debug.Log("+++ void CancelPauseAd()");
        StopCoroutine("IEShowDelay");
    }
    public bool canRelive = true;
    public bool isfreeBoxReady = true;
    /// <summary>
    /// Polls once per frame in the fixed order p24, p21, p20, p25, and only the first clicked icon
    /// is handled. The callback is set after the video is requested, so in debug mode the reward
    /// fires in the same frame.
    /// </summary>
    public void LateUpdate()
    {
        if(Evledex4Unity.Instance.ClickVideoByName("p24"))
        {
            Evledex4Unity.Instance.ShowVideoAd("24");
            SetCallback(VideoReward_500Coins);
            return;
        }
        if(Evledex4Unity.Instance.ClickVideoByName("p21"))
        {
            Evledex4Unity.Instance.ShowVideoAd("21");
            SetCallback(VideoReward_Quintuple);
            return;
        }
        if(Evledex4Unity.Instance.ClickVideoByName("p20"))
        {
            Evledex4Unity.Instance.ShowVideoAd("20");
            SetCallback(VideoReward_Double);
            return;
        }
        if(Evledex4Unity.Instance.ClickVideoByName("p25"))
        {
            Evledex4Unity.Instance.ShowVideoAd("25");
            SetCallback(VideoReward_Plane);
            return;
        }
    }
#endregion
#region AdVideoIcon
    /// <summary>
    /// Started by name so that CancelShowDelayIcon can stop it before it runs.
    /// </summary>
    public void ShowDelayIcon(IconType type)
    {
        StartCoroutine("IEShowDelayIcon", type);
    }
    public void CancelShowDelayIcon()
    {
        StopCoroutine("IEShowDelayIcon");
    }
    public enum IconType
    {
        freeBox = 0,
        goldCoin = 1,
        timesReward = 2,
        relive = 3,
        freePlane = 4,
    }
    IEnumerator IEShowDelayIcon(IconType type)
    {
        // Waits one frame before choosing an icon.
        yield return null;
        switch (type)
        {
            case IconType.freeBox:
                if (isfreeBoxReady)
                    Evledex4Unity.Instance.ShowVideoIcon("p2301");
                break;
            case IconType.goldCoin:
                Evledex4Unity.Instance.ShowVideoIcon("p24", "24", 92, 87, 182, 210, true);
                break;
            case IconType.timesReward:
                // Random.Range with ints returns 0 to 99, so 41 of the 100 values show p21 and the
                // rest show p20.
                if (UnityEngine.Random.Range(0, 100) <= 40)
                    Evledex4Unity.Instance.ShowVideoIcon("p21");
                else
                    Evledex4Unity.Instance.ShowVideoIcon("p20", "20", 50, 99, 226, 92, true);
                break;
            case IconType.relive:
                if (canRelive)
                    Evledex4Unity.Instance.ShowVideoIcon("p26", "26", 50, 70, 298, 89, true);
                break;
            case IconType.freePlane:
                // The icon name includes the videos still needed. For Gryphon, a state of 1 gives
                // p2502. For Flanker, the offset of 3 turns a state of 2 into p2506.
                if (MenuPlayerprefs.instance.DS_Plane[1].islock != 0)//Gryphon
                    Evledex4Unity.Instance.ShowVideoIcon("p250" + (3 - curPlaneState), "25", 99, 20, 318, 191, true);
                else if (MenuPlayerprefs.instance.DS_Plane[2].islock != 0)//Flanker
                    Evledex4Unity.Instance.ShowVideoIcon("p250" + (5 - curPlaneState + 3), "25", 99, 20, 318, 191, true);
                else
                    Evledex4Unity.Instance.ShowVideoIcon("p2509", "25", 99, 20, 318, 191, true);
                break;
        }
    }
#endregion
    /// <summary>
    /// Hides the free-box icon for 300 seconds of scaled time. Overlapping launches each restore
    /// the flag when their own wait ends.
    /// </summary>
    IEnumerator Freezer()
    {
        isfreeBoxReady = false;
        yield return new WaitForSeconds(300f);
        isfreeBoxReady = true;
    }
    public void FreezerLauncher()
    {
        StartCoroutine("Freezer");
    }

    public void VideoReward_500Coins()
    {
        MenuPlayerprefs.instance.AddMoney(500, false);
        string tips = "Congratulations!Get reward: Gold X" + 500 + ".";
        Evledex4Unity.Instance.Toast(tips);
    }
    #region Double & Quintuple & Plane
    public bool needFreeBox = false;
    public bool needFreePlane = false;
    public bool needFreeCoin = false;
    public int mission_coins;
    public int mission_diamonds;
    public int mission_exp;
    /// <summary>
    /// Adds each mission amount once more, while the toast states the amounts multiplied by two.
    /// </summary>
    public void VideoReward_Double()
    {
        Evledex4Unity.Instance.HiddenVideoIcon();
        GamePlayerprefs.instance.diamond += mission_diamonds;
        GamePlayerprefs.instance.money += mission_coins;
        GamePlayerprefs.instance.exp += mission_exp;
        string tips = string.Format("Congratulations! Get a double rewards, Coin: {0}, Diamond: {1}, Exp:{2}", mission_coins *2, mission_diamonds*2, mission_exp*2);
        Evledex4Unity.Instance.Toast(tips);
    }
    public void VideoReward_Quintuple()
    {
        Evledex4Unity.Instance.HiddenVideoIcon();
        // Adds each mission amount times four, and the toast reports it times five.
        GamePlayerprefs.instance.diamond += mission_diamonds * 4;
        GamePlayerprefs.instance.money += mission_coins * 4;
        GamePlayerprefs.instance.exp += mission_exp * 4;
        string tips = string.Format("Congratulations! Get a quintple rewards, Coin: {0}, Diamond: {1}, Exp:{2}", mission_coins * 5, mission_diamonds * 5, mission_exp * 5);
        Evledex4Unity.Instance.Toast(tips);
    }
    /// <summary>
    /// Watched-video count toward the next plane. It is shared by the Gryphon and Flanker stages
    /// and reset to 0 after each unlock.
    /// </summary>
    public int curPlaneState = 0;
    public void InitFreePlaneState()
    {
        curPlaneState = PlayerPrefs.GetInt("curPlaneState", 0);
    }
    /// <summary>
    /// Gryphon needs 3 videos and Flanker needs 5. For example, with Gryphon locked and a state of
    /// 1, the state becomes 2 and the toast says 1 more is needed. From 2 it reaches 3, the plane
    /// unlocks and the state returns to 0.
    /// </summary>
    public void VideoReward_Plane()
    {
        if (MenuPlayerprefs.instance.DS_Plane[1].islock != 0)//Gryphon
        {
            curPlaneState++;
            if (curPlaneState >=3)
            {
                VideoReward_Plane1();
                curPlaneState = 0;
            }
            else
            {
                string tips = "You need watch " + (3-curPlaneState) + " more videos!";
                Evledex4Unity.Instance.Toast(tips);
            }
            
        }
        else if (MenuPlayerprefs.instance.DS_Plane[2].islock != 0)//Flanker
        {
            curPlaneState++;
            if (curPlaneState >= 5)
            {
                VideoReward_Plane2();
                curPlaneState = 0;
            }
            else
            {
                string tips = "You need watch "+(5-curPlaneState)+" more videos!";
                Evledex4Unity.Instance.Toast(tips);
            }
        }
        
        else
        {
            // Once both planes are unlocked, each video pays 1000 coins and 2 diamonds, and the
            // counter is left unchanged.
            MenuPlayerprefs.instance.AddMoney(1000, false);
            MenuPlayerprefs.instance.AddDiamod(2, false);
            string tips = string.Format("Congratulations! Get reward, Coin: {0}, Diamond: {1}", 1000, 2);
            Evledex4Unity.Instance.Toast(tips);
        }
        // Saved under the same key that InitFreePlaneState reads. The icon is then re-shown so its
        // name matches the new count.
        PlayerPrefs.SetInt("curPlaneState", curPlaneState);
        ShowDelayIcon(IconType.freePlane);
    }
    public void VideoReward_Plane1()
    {
        MenuPlayerprefs.instance.save_plane_lock(1);
        // Relies on GarageUI.instance existing when the reward fires.
        GarageUI.instance.planelock[1].enabled = false;
        GarageUI.instance.planeinfo_show(1);
        string tips = "Congratulations!Get Gryphon.Enjoy now!";
        Evledex4Unity.Instance.Toast(tips);
    }
    public void VideoReward_Plane2()
    {
        MenuPlayerprefs.instance.save_plane_lock(2);
        GarageUI.instance.planelock[2].enabled = false;
        GarageUI.instance.planeinfo_show(2);
        string tips = "Congratulations!Get Flanker-X.Enjoy now!";
        Evledex4Unity.Instance.Toast(tips);
    }
    #endregion
}
