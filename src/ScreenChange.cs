using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Start is public but empty, so nothing runs on load.
/// </summary>
public class ScreenChange : MonoBehaviour {


	

	// Use this for initialization
	public void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
