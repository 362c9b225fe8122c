using UnityEngine;

public class PresentItem : MonoBehaviour
{

    //Box Emerge every time
    float times = 20.0f;

    public GameObject PresentDebli;
    GameObject player;

    // Use this for initialization
    void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        // The first box appears after 20 seconds, then one every 20 seconds.
        InvokeRepeating("On", times, times);
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    //Previous Present box move + 100 position
    void On()
    {
        // PresentDebli Emerge Status
        GameObject box = Instantiate(PresentDebli);
        // Random x and y in -9..9, placed 100 units ahead of the player on z.
        box.transform.position = new Vector3(Random.Range(-9f, 9f), Random.Range(-9f, 9f), player.transform.position.z+100);
    }
}
