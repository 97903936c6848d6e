using UnityEngine;

public class StatusE : MonoBehaviour
{
    public static bool friendlyFire;    // an innocent animal was shot
}
