/*
 * Pressing Escape or joystick button 13 starts a loop that creates the Line prefab at (0, 1080, 0)
 * every 0.1 to 0.6 seconds. Once AirWing_Pause.playnow equals 1, the loop destroys all line-tagged
 * objects and stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TextEffect : MonoBehaviour {
	public GameObject Line;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) || Input.GetKeyDown (KeyCode.JoystickButton13))
			StartCoroutine ("InstantLine");
	}

	IEnumerator InstantLine(){
		if (AirWing_Pause.playnow == 1) {
			GameObject[] lines = GameObject.FindGameObjectsWithTag ("line");
			foreach (var line in lines) {
				Destroy (line);
			}
			yield break;
		}
		Instantiate (Line, new Vector3 (0, 1080, 0), Quaternion.identity);
		yield return new WaitForSeconds (Random.Range (0.1f, 0.6f));
		StartCoroutine ("InstantLine");
	}
}
