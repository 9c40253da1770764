using UnityEngine;

/// <summary>
/// Receives purchase results from the Java pay side, which addresses it by the GameObject name
/// "PayCallback" set in Evledex4Unity.Init.
/// </summary>
public class AdPayCallback : MonoBehaviour
{
    private System.Action<string> callback_Str;
    private System.Action<int> callback_Int;

    public static int payId = 0;
    public static string payStr = "";

    private static AdPayCallback mInstance;
    public static AdPayCallback Instance 
    {
        get 
        { 
            return mInstance;
        }
    }

    void Awake ()
    {
        Debug.Log ("+++AdPayCallback Awake: ");
        mInstance = this;
        DontDestroyOnLoad (this.gameObject);
    }

    public void SetCallback(System.Action<string> action)
    {
        callback_Str = action;
        if(Evledex4Unity.debug)
        {
            // In debug builds Pay only stores payId and payStr, so registering a callback replays
            // the last stored pay string at once.
            action(payStr);
        }
    }
    public void SetCallback(System.Action<int> action)
    {
        callback_Int = action;
    }

    public void CheckADFree(int payID)
    {
        // Every pay id except ADFREE and BigFree sets NoAds to 1, which suppresses banners and
        // full-screen ads.
        switch(payID)
        {
        case (int) PayID.ADFREE:
        case (int) PayID.BigFree:
            break;
        default:
            PlayerPrefs.SetInt ("NoAds", 1);
            break;
        }
    }
}
