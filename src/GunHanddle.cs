using UnityEngine;

/// <summary>
/// Holds the player's guns by index and keeps only the current one active.
/// </summary>
public class GunHanddle : MonoBehaviour
{
    public static int GunIndex;     // index of the current gun
    public Gun[] guns;

    /// <summary> leaves only the gun of that index active and makes it the current one
    /// </summary>
    public void SwitchGun(int index)
    {
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i].gameObject.SetActive(i == index);
        }
        GunIndex = index;
    }

    /// <summary> turns the zoom of the current gun on or off
    /// </summary>
    public void Zoom()
    {
        guns[GunIndex].Zooming = !guns[GunIndex].Zooming;
    }
}
