/*
 * Wraps the Android ad and pay Java classes behind a lazily created singleton, so game code calls
 * plain methods that are forwarded through JNI along with the current Unity activity. The first
 * access to Instance runs Init. Init binds the Java classes, fetches the activity and calls their
 * setup methods. It also creates the callback GameObjects whose names the Java side uses to send
 * results back. Banner and full-screen calls are gated by the NoAds pref that AdPayCallback sets
 * after a paid ad-free item, while isShowVideoIcon and iconName record the shown video icon so
 * touch checks can act on it.
 */
using UnityEngine;
using System;

public class Evledex4Unity
{
    readonly string AndroidAdClassName = "obey.quiet.ShowApi";
    readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";
    readonly string AndroidPayClassName = "obey.quiet.PayApi";

    
    private static Evledex4Unity mInstance;
    public static Evledex4Unity Instance 
    {
        get 
        { 
            // Init runs only on the first access, so the Java setup and the two callback
            // GameObjects are created once; later accesses reuse mInstance.
            if(mInstance == null)
            {
                mInstance = new Evledex4Unity ();
                mInstance.Init ();
            }
            return mInstance; 
        }
    }

    AndroidJavaClass mAndroidAdClass;
    AndroidJavaClass mAndroidPayClass;
    AndroidJavaObject mActivity;

    AndroidJavaObject mWindow;

    private bool isShowVideoIcon = false;
    public static readonly bool debug = false;
	public static string iconName = "";
	public static readonly int cd = 60;
	public static float lastIcon = 0f;

    private void Init ()
    {
        if (mAndroidAdClass == null)
            mAndroidAdClass = new AndroidJavaClass (AndroidAdClassName);
        if(mAndroidPayClass == null)
            mAndroidPayClass = new AndroidJavaClass (AndroidPayClassName);
        if (mActivity == null) 
        {
            using (AndroidJavaClass activityJavaClass = new AndroidJavaClass (UnityPlayerName)) 
            {
                // Every ad and pay call below passes this activity; if it is null, the ad init,
                // pay onCreate and window fetch are skipped.
                mActivity = activityJavaClass.GetStatic<AndroidJavaObject> ("currentActivity");
            }
        }
        if (mAndroidAdClass != null && mActivity != null) 
        {
            mAndroidAdClass.CallStatic ("init", mActivity);
        }
        if(mAndroidPayClass != null && mActivity != null)
        {
            mAndroidPayClass.CallStatic("onCreate", mActivity);
        }
        if (mWindow == null && mActivity != null) 
            mWindow = mActivity.Call<AndroidJavaObject> ("getWindow");
            
        // The name is registered with the Java ad class before the component is added, so the Java
        // side knows which object to message.
        GameObject gameObject = new GameObject();
        gameObject.name = "AdVedioCallBack";
        SetHandleName(gameObject.name);
        gameObject.AddComponent<AdVedioCallBack>();

        GameObject payCallback = new GameObject();
        payCallback.name = "PayCallback";
        // The pay side messages this object by name, reaching AdPayCallback.handleResult with the
        // charged pay id or an empty string.
        if(mAndroidPayClass != null)
            mAndroidPayClass.CallStatic("setHandleName", payCallback.name);
        payCallback.AddComponent<AdPayCallback>();
    }


    private void SetHandleName(string name)
    {
        mAndroidAdClass.CallStatic ("setHandleName", mActivity, name);
    }

    public void ShowBanner (string position)
    {
        // NoAds defaults to 0 and becomes 1 once AdPayCallback.CheckADFree sees ADFREE or BigFree
        // paid, which stops banners here and full-screen ads below; video ads are not gated.
        if(PlayerPrefs.GetInt("NoAds", 0) == 0)
        {
            Debug.Log ("+++ ShowBanner: " + position);
            mAndroidAdClass.CallStatic ("showBanner", mActivity, position);
        }
    }

    public void CloseBanner ()
    {
        mAndroidAdClass.CallStatic ("closeBannerAd", mActivity);    
    }

    public void ShowFullScreenAd (string type)
    {
        if(PlayerPrefs.GetInt("NoAds", 0) == 0)
        {
            Debug.Log ("+++ ShowFullScreenAd: " + type);
            if(!debug)
                mAndroidAdClass.CallStatic ("showFullAd", mActivity, type);
        }
    }

    public void ShowVideoAd (string type)
    {
        Debug.Log ("+++ ShowVideoAd: " + type);
        if(!debug)
        {
            mAndroidAdClass.CallStatic ("showVideo", mActivity, type);
        }
    }   

    public void MoreGame ()
    {
        mAndroidAdClass.CallStatic ("MoreGame", mActivity, "moregame");
    }

    //退出游戏
    public void ExitGame ()
    {
        // The full-screen ad obeys NoAds, but the exit dialog is shown either way.
        ShowFullScreenAd ("13");
        
        if (mAndroidAdClass != null) 
        {
            Debug.Log ("+++ ExitGame: ");
            mAndroidAdClass.CallStatic ("showExitDialog", mActivity, "Are you sure exit game?");
        }
    }

    public void Toast (string msg)
    {
        Debug.Log ("+++ Show Toast:" + msg);
        mAndroidAdClass.CallStatic ("showAlertDialog", msg);
    }

    public void Pay(int payid, string payStr)
    {
        Debug.Log ("+++ pay id: " + payid);
        Debug.Log ("+++ pay Str: " + payStr);
        if(debug)
        {
            AdPayCallback.payId = payid;
            AdPayCallback.payStr = payStr;
            return;
        }
        if(mAndroidPayClass != null)
            mAndroidPayClass.CallStatic("doCharge", payid, payStr);
    }

    public void ShowVideoRewardDlg(int coin, int diamond, int exp)
    {
        // The shown amounts are doubled, e.g. coin 15, diamond 2, exp 40 shows Coin: 30, Diamond:
        // 4, Exp:80.
        string showStr = string.Format("Congratulations! Get a double rewards, Coin: {0}, Diamond: {1}, Exp:{2}", coin * 2, diamond * 2, exp * 2);
        Toast(showStr);
    }
    public void ShowVideoRewardDlg(int coin, int exp)
    {
        string showStr = string.Format("Congratulations! Get a double rewards,  Coin: {0}, Exp:{1}",  coin * 2, exp * 2);
        Toast(showStr);
    }
    public void ShowVideoRewardDlg(int coin, bool ifCoin)
    {
        if( ifCoin)
        {
            string showStr = string.Format("Congratulations! Get rewards, Coin: {0}", coin);
            Toast(showStr);
        }
        else
        {
            string showStr = string.Format("Congratulations! Get rewards, Diamon: {0}", coin);
            Toast(showStr);
        }
    }

    public void ShowVideoIcon(string imgName, string position, int x, int y, int w, int h, bool animation)
    {
        Debug.Log ("+++ showvideoicon: " + imgName);
        // These fields let CheckInVideoIconArea and ClickVideoByName know whether an icon is up
        // and which one.
        isShowVideoIcon = true;
		iconName = imgName;
        mAndroidAdClass.CallStatic("showVideoIcon", imgName, position, x, y, w, h, animation);
    }

    public void HiddenVideoIcon()
    {
        AdVedioCallBack.Instance.CancelShowDelayIcon();
        isShowVideoIcon = false;
		iconName = "";
        mAndroidAdClass.CallStatic("hiddenVideoIcon");
    }

    public void ShowVideoIcon()
    {
        ShowVideoIcon("p20", "20", 50, 105, 226, 165, true);
    }

    public void ShowVideoIcon(string imgName)
    {
        // p2301, p2302 and p21 must match exactly, while any name containing p22 takes the third
        // layout; any other name shows nothing.
        if(imgName.Equals("p2301")||imgName.Equals("p2302"))
        {
            // DoubleIcon
            ShowVideoIcon(imgName, "23", 50, 100, 249, 150, true);
        }
        else if(imgName.Equals("p21"))
        {
            // PopIcon
            ShowVideoIcon(imgName, "21", 50, 2, 800, 520, false);
        }
        else if(imgName.Contains("p22"))
        {
            // RewardIcon
            ShowVideoIcon(imgName, "22", 50, 50, 800, 520, false);
        }
    }

    public bool CheckInVideoIconArea()
    {
        if(!isShowVideoIcon)
            return false;

        if (Input.touchCount > 0) 
        {
            // Only the first touch, in its Began phase, is checked, so a finger that is held or
            // moving is not counted again.
            if (Input.GetTouch (0).phase == TouchPhase.Began) 
            {  
                float x = Input.GetTouch (0).position.x;
                float y = Input.GetTouch (0).position.y;
                bool flag = mAndroidAdClass.CallStatic<bool> ("checkVideoIconClick", x, y);
                Debug.Log ("+++ CheckInVideoIconArea : x: " + x + " y: " + y + "flag: " + flag);
                // A tap outside the icon closes p21 and p22 icons, while other icons stay until
                // HiddenVideoIcon is called.
                if(!flag)
                    if (iconName.Equals("p21") || iconName.Contains("p22"))
                        HiddenVideoIcon();
                        
                return flag;
            }

            return false;
        } 
        else 
        {
            return false;
        }
    }
    
    public void ShowDelayFullScreen(string adNumber)
    {
            AdVedioCallBack.Instance.ShowDelayFullScreen(adNumber);
    }

    public void CancelPauseAd()
    {
            AdVedioCallBack.Instance.CancelPauseAd();
    }

    public string GetPayString(int payId)
    {
        // AdPayCallback.handleResult uses this to turn the charged id into the string passed to
        // string callbacks.
        return Platform.coinSkus[payId];
    }

    /// <summary>
    /// Both the Unix epoch and now are taken in local time, so the zone offset cancels and the
    /// result is whole seconds since the epoch; e.g. a tick difference of 17,000,000,000,000,000
    /// divided by 10,000,000 ticks per second gives 1,700,000,000.
    /// </summary>
    public long GetFakeServerTime()
    {
        // 定义一个long类型的 标准UTC时间
        long UTC_Ticks = new System.DateTime (1970, 1, 1, 0, 0, 0, 0).ToLocalTime ().Ticks;
        // 获取本机当前时间 本地时间
        long Now_Ticks = System.DateTime.Now.Ticks;
        // 当前时间戳
        long timeStamp = (Now_Ticks - UTC_Ticks) / TimeSpan.TicksPerSecond;
        Debug.Log("+++ Fake Server Time: " + timeStamp);
        return timeStamp;
    }

    public bool IsCanShowDailyBonus()
    {
        Debug.Log("+++  Enter IsCanShowDailyBonus");
        long currTime = Instance.GetFakeServerTime();
        int lastBonusTime = PlayerPrefs.GetInt("LastBonusTimeTicks", 0);
        // More than one day in seconds must pass: with the last bonus at 1000, a current time of
        // 87401 gives a difference of 86401 and allows it, while a difference of exactly 86400
        // does not; with no saved time the default 0 is used.
        if((currTime - lastBonusTime) > 86400 )
            return true;
        return false;
    }

    public int GetDailyBonusDay()
    {
        Debug.Log("+++  Enter GetDailyBonusDay");
        return PlayerPrefs.GetInt("Bonusday", 0);
    }

    public void SetDailyBonusDayAndTime()
    {
        Debug.Log("+++  Enter SetDailyBonusDayAndTime");
        // Saves the current seconds as an int and increments Bonusday, so GetDailyBonusDay counts
        // the bonuses taken and IsCanShowDailyBonus waits another day.
        PlayerPrefs.SetInt("LastBonusTimeTicks", (int)Instance.GetFakeServerTime());
        int dayNumber = PlayerPrefs.GetInt("Bonusday", 0);
        dayNumber ++;
        PlayerPrefs.SetInt("Bonusday", dayNumber);
    }

    public bool ClickVideoByName(string name)
    {
        // The touch must hit the icon first; then the name matches by substring, so p22 matches an
        // icon named p2201.
        if(CheckInVideoIconArea())
        {
            return iconName.Contains(name);
        }
        return false;
    }
}
