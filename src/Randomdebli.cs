/*
 * Spawns 150 copies of the debli prefab once, at Start. Each copy gets a random position, rotation
 * and size ahead of the Player-tagged object.
 */
using UnityEngine;

public class Randomdebli : MonoBehaviour {
    public GameObject debli;

    GameObject player;

    // Startのみ一回だけ呼ばれる。
    void Start () {
        //距離が決まっている奴らを生成

        player = GameObject.FindGameObjectWithTag("Player");
        for (int i=0;i<150;i++)
        {
            float size = Random.Range(3f, 15f);
            GameObject debris = Instantiate(debli);
            // Depth is the player's z plus 200 to 500, so every copy starts beyond the player's
            // current z.
            debris.transform.position = new Vector3(Random.Range(-200f, 200f), Random.Range(-150f, 200f), player.transform.position.z+Random.Range(200f,500f));
            debris.transform.localEulerAngles = new Vector3(Random.Range(0, 361), Random.Range(0, 361), Random.Range(0, 361));

            // One random size feeds all three axes, so the scaling stays uniform.
            debris.transform.localScale = new Vector3(size, size, size);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
