using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The player touching this trigger loads "Stage2" by name, so that scene must be in the build.
/// </summary>
public class Clearhanten : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        //プレイヤーに当たったらここの処理
        if (other.tag == "Player")
        {
            SceneManager.LoadScene("Stage2");
        }
    }
}
