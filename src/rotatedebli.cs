using UnityEngine;

public class rotatedebli : MonoBehaviour {
    // Use this for initialization
    float x;
    float y;
    float z;
	void Start () {
        // Each debris gets its own spin of 0.1 to 2 degrees per frame on each axis.
        x = Random.Range(0.1f,2);
        y = Random.Range(0.1f, 2);
        z = Random.Range(0.1f, 2);

    }

    // Update is called once per frame
    void Update () {
        //回転させる
        gameObject.transform.Rotate(x, y,z);
    }
}
