using UnityEngine;

public class StatisticsAll : MonoBehaviour
{
    public static int rightCount;   // birds hunted in this level
    public static int moneyAll;     // money earned in this level
}
