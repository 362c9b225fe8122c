using UnityEngine;

public class MoveZ : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

        // Moves 50 units per second toward negative Z, whatever the frame rate.
        transform.position += new Vector3(0f, 0f, -50f) * Time.deltaTime;
	}
}
