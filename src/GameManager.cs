using UnityEngine;

public class GameManager : MonoBehaviour
{
    // Best time of each level in seconds, 0 when it has none.
    public static int[] levelTimes = new int[40];
    // Stars of each level; "0" keeps a level locked, so a new game opens level 1 alone.
    public static string[] levelStars = Enumerable.Range(1, 40).Select(level => level == 1 ? "1" : "0").ToArray();
}
