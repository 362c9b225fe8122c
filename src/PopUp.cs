/*
 * Fades in a Text on this object by adding a cosine-shaped amount to its alpha each frame while an
 * angle θ climbs to 2π, then destroys the object.
 */
using UnityEngine;
using UnityEngine.UI;


public class PopUp : MonoBehaviour
{

    private float θ;

    // Use this for initialization
    void Start()
    {
        Text TextMsg = GetComponent<Text>();
        TextMsg.color -= new Color(0, 0, 0, 1);
    }

    void Update()
    {

        if (θ < Mathf.PI)
        {
            // Ten frames of π/10 reach π; the slower π/40 steps then take twenty more frames to
            // reach 2π.
            θ += Mathf.PI / 10;
            
            Text TextMsg = GetComponent<Text>();
            TextMsg.color += new Color(0, 0, 0, 0.5f + 0.5f * -Mathf.Cos(θ));
        }
        else
        {
            θ += Mathf.PI / 40;
            Text TextMsg = GetComponent<Text>();
            TextMsg.color += new Color(0, 0, 0, 0.5f + 0.5f * -Mathf.Cos(θ)); // Cos -1.0 ～ 1.0
        }
        if (θ >= 2 * Mathf.PI)    //一周したら消す
        Destroy(gameObject);
    }
}
