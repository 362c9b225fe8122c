/*
 * Keeps the running score in static fields, shared by all scenes.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static int score;        //敵を倒した合計
    public static int BornusScore;  //最後に倒した敵の点
}
