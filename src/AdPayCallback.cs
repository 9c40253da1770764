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

    /// <summary>
    /// The pay SDK's answer: the charged pay id when paid, empty when not.
    /// </summary>
    public void handleResult(string result)
    {
        Debug.Log ("+++AdPayCallback handleResult: " + result);
        if (string.IsNullOrEmpty(result))
        {
            return;
        }
        int id = int.Parse(result);
        CheckADFree(id);
        if (callback_Int != null)
            callback_Int(id);
        if (callback_Str != null)
            callback_Str(Evledex4Unity.Instance.GetPayString(id));
    }

    public void CheckADFree(int payID)
    {
        // A paid ADFREE or BigFree sets NoAds to 1, which suppresses banners and full-screen ads;
        // other pay ids leave it.
        switch(payID)
        {
        case (int) PayID.ADFREE:
        case (int) PayID.BigFree:
            PlayerPrefs.SetInt ("NoAds", 1);
            break;
        default:
            break;
        }
    }
}
