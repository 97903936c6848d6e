/*
 * Holds one static flag, isDrawBloodTexture1, shared across all instances.
 */
using UnityEngine;

public class MarineTroopHitDownRun : MonoBehaviour
{
    public static bool isDrawBloodTexture1;
}
