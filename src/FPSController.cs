using UnityEngine;

/// <summary>
/// The player's movement; GamePlay turns it off and on.
/// </summary>
public class FPSController : MonoBehaviour
{
}
