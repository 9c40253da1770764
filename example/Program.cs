using obey.quiet;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the host's part on the stand-ins. It loads the scene, shows the gold-coin
/// icon, taps it and runs frames until the 500-coin reward has been toasted.
/// </summary>
public static class Program
{
    /// <summary>
    /// The scene's GameObjects that the scripts reach: the player's prefs and the garage, with one
    /// lock image a plane.
    /// </summary>
    public static void LoadScene()
    {
        GameObject scene = new GameObject();
        scene.name = "Scene";
        scene.AddComponent<MenuPlayerprefs>();
        scene.AddComponent<GamePlayerprefs>();
        GarageUI garage = scene.AddComponent<GarageUI>();
        garage.planelock = new Image[3];
        for (int i = 0; i < garage.planelock.Length; i++)
            garage.planelock[i] = scene.AddComponent<Image>();
    }

    public static int Main()
    {
        LoadScene();
        Evledex4Unity bridge = Evledex4Unity.Instance;
        AdVedioCallBack.Instance.ShowDelayIcon(AdVedioCallBack.IconType.goldCoin);
        PlayerLoop.Frame(0.02f);
        PlayerLoop.Tap(180, 190);
        for (int frame = 0; frame < 10 && PlayerPrefs.GetInt("money", 0) < 500; frame++)
            PlayerLoop.Frame(0.02f);
        return ShowApi.last == "toast: Congratulations!Get reward: Gold X500." ? 0 : 1;
    }
}
