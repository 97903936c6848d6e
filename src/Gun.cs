/*
 * Plain data for one gun: Clip, AmmoPack and Zooming, with no methods.
 */
using UnityEngine;

public class Gun : MonoBehaviour
{
    public int Clip;
    public int AmmoPack;
    public bool Zooming;
}
