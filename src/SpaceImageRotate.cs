using UnityEngine;

public class SpaceImageRotate : MonoBehaviour {
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // Turns 3 degrees per second about z, so a full turn takes 120 seconds.
        gameObject.transform.Rotate(new Vector3(0f, 0f, 3f) * Time.deltaTime);
    }
}
