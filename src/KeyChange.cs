using UnityEngine;

public class KeyChange : MonoBehaviour
{
    //操作ごとのキー: ControlKeyの順(上, 下, 右, 左), スロー, ショット, ボム, スピン
    public static KeyCode[] KeyName = { KeyCode.W, KeyCode.S, KeyCode.D, KeyCode.A, KeyCode.LeftShift, KeyCode.Space, KeyCode.B, KeyCode.C };
}
