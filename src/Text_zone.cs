using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Text_zone : MonoBehaviour {
    GameObject icon;
    GameObject TextZone;
	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Yields a single frame, then finishes.
    /// </summary>
    IEnumerator Uptext()
    {
        yield return null;

    }

}
