/*
 * Fires a shot that aims at the Player once, when it starts or is re-enabled, and then flies
 * straight along its own forward axis at 60 units per second.
 */
using UnityEngine;


public class BossGun : MonoBehaviour
{
    GameObject Player;
    float time;
    float Speed = 60;

    // Use this for initialization
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        time = 0;
        transform.LookAt(Player.transform);

    }
    private void OnEnable()  
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        time = 0;
        transform.LookAt(Player.transform);

    }
    // Update is called once per frame
    void Update()
    {
        transform.Translate(0 , 0 , Speed * Time.deltaTime);
    }
}
