using UnityEngine;

public class difficult_UI : MonoBehaviour
{
    //難易度: ダメージの倍率 (Difficulutyシーンが決める、それまではノーマル)
    public static int numdiff = 2;
}
