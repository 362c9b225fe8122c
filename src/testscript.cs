using UnityEngine;

public class testscript : MonoBehaviour {
    /// <summary>
    /// Holds a GameObject set in the Inspector. Start and Update do nothing.
    /// </summary>
    public GameObject p;
    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	}
}
