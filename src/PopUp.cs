using UnityEngine;
using UnityEngine.UI;


public class PopUp : MonoBehaviour
{

    private float cta;

    // Use this for initialization
    void Start()
    {
        Text TextMsg = GetComponent<Text>();
        TextMsg.color -= new Color(0, 0, 0, 1);
    }

    void Update()
    {

        if (cta < Mathf.PI)
        {
            cta += Mathf.PI / 10;
            
            Text TextMsg = GetComponent<Text>();
            TextMsg.color += new Color(0, 0, 0, 0.5f + 0.5f * -Mathf.Cos(cta));
        }
        else
        {
            cta += Mathf.PI / 40;
            Text TextMsg = GetComponent<Text>();
            TextMsg.color += new Color(0, 0, 0, 0.5f + 0.5f * -Mathf.Cos(cta)); // Cos -1.0 ～ 1.0
        }
        if (cta >= 2 * Mathf.PI)    //一周したら消す
        Destroy(gameObject);
    }
}
