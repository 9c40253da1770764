using UnityEngine;
using UnityEngine.UI;

public class GarageUI : MonoBehaviour
{
    public static GarageUI instance;
    /// <summary>
    /// One lock image a plane, set up by the scene.
    /// </summary>
    public Image[] planelock;
    public int showPlane = 0;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shows plane i in the garage, with its lock image on only while the plane is locked.
    /// </summary>
    public void planeinfo_show(int i)
    {
        showPlane = i;
        planelock[i].enabled = MenuPlayerprefs.instance.DS_Plane[i].islock != 0;
    }
}
