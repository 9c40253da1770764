using UnityEngine;

/// <summary>
/// The player's money, diamonds and planes as the menu sees them, kept in PlayerPrefs.
/// </summary>
public class MenuPlayerprefs : MonoBehaviour
{
    public class Plane
    {
        public int islock;
    }

    public static MenuPlayerprefs instance;
    /// <summary>
    /// 0 the starter plane, unlocked; 1 Gryphon and 2 Flanker-X, locked until bought or won.
    /// </summary>
    public Plane[] DS_Plane = new Plane[3];

    void Awake()
    {
        instance = this;
        for (int i = 0; i < DS_Plane.Length; i++)
        {
            DS_Plane[i] = new Plane();
            DS_Plane[i].islock = PlayerPrefs.GetInt("plane_lock" + i, i == 0 ? 0 : 1);
        }
    }

    public void AddMoney(int money, bool showTips)
    {
        PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money", 0) + money);
        if (showTips)
            Evledex4Unity.Instance.Toast("Get Gold X" + money + ".");
    }

    public void AddDiamod(int diamond, bool showTips)
    {
        PlayerPrefs.SetInt("diamond", PlayerPrefs.GetInt("diamond", 0) + diamond);
        if (showTips)
            Evledex4Unity.Instance.Toast("Get Diamond X" + diamond + ".");
    }

    public void save_plane_lock(int plane)
    {
        DS_Plane[plane].islock = 0;
        PlayerPrefs.SetInt("plane_lock" + plane, 0);
    }
}
