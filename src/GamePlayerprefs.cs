using UnityEngine;

/// <summary>
/// The player's totals as the game scene sees them, kept in PlayerPrefs under the same keys as
/// MenuPlayerprefs.
/// </summary>
public class GamePlayerprefs : MonoBehaviour
{
    public static GamePlayerprefs instance;

    void Awake()
    {
        instance = this;
    }

    public int money
    {
        get { return PlayerPrefs.GetInt("money", 0); }
        set { PlayerPrefs.SetInt("money", value); }
    }

    public int diamond
    {
        get { return PlayerPrefs.GetInt("diamond", 0); }
        set { PlayerPrefs.SetInt("diamond", value); }
    }

    public int exp
    {
        get { return PlayerPrefs.GetInt("exp", 0); }
        set { PlayerPrefs.SetInt("exp", value); }
    }
}
