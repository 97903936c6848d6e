using UnityEngine;

public class CheckDestinationPoints : MonoBehaviour
{
    public bool gameEnd;        // the level's hunt is complete
    public int healthCounter;   // health packs left
}
