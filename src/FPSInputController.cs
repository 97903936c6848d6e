using UnityEngine;

/// <summary>
/// The player's movement input; GamePlay turns it off and on.
/// </summary>
public class FPSInputController : MonoBehaviour
{
}
