using UnityEngine;

public class TutorialEffect : MonoBehaviour {
	public GameObject effect;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other){
		
	}
	void OnDisable(){
		// Spawns 12 effects when an energytank is disabled, but only while its scene is still
		// loaded.
		if (gameObject.tag == "energytank" && gameObject.scene.isLoaded) {
			for (int i = 0; i < 12; i++) {
				Instantiate (effect, this.transform.position, Quaternion.identity);
			}
		} else if (gameObject.tag == "bombtank") {
			
		}
	}
}
