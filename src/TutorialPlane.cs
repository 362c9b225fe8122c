/*
 * Every 0.5 seconds spawns a floor row and, on each side, maybe one wall block, with each of the
 * three on its own timer.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialPlane : MonoBehaviour {

    private List<GameObject> planes = new List<GameObject>();
    public GameObject skelton;
    public GameObject skeltonwall;

    private float floorTimer;
    private float leftWallTimer;
    private float rightWallTimer;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        floorTimer += Time.deltaTime;
        leftWallTimer += Time.deltaTime;
        rightWallTimer += Time.deltaTime;

        if (floorTimer >= 0.5f)
        {
            // Nineteen floor pieces at x = -300, -270, … 240, 30 units apart, at z = 420.
            for (int i = 0; i < 19; i++)
            {
                GameObject o = Instantiate(skelton);
                o.transform.position = new Vector3(-300 + i * 30, -105, 420);
            }
            
           
            floorTimer = 0.0f;
        }
        if (leftWallTimer >= 0.5f)
        {
           
            // Random.Range(0, 100) returns 0 to 99, so 81 of the 100 values spawn a wall.
            if(80 >= Random.Range(0,100))
            {
                GameObject o = Instantiate(skeltonwall);
                // Left walls land on x = -270 to -60 and right walls (below) on x = 60 to 270, at
                // y = -90 or -120.
                o.transform.position = new Vector3(-270+30* Random.Range(0, 8), -90-30 * Random.Range(0, 2), 420);
            }
            leftWallTimer = 0.0f;
        }
        if (rightWallTimer >= 0.5f)
        {

            if (80 >= Random.Range(0, 100))
            {
                GameObject o = Instantiate(skeltonwall);
                o.transform.position = new Vector3(30 * Random.Range(2, 10), -90 - 30 * Random.Range(0, 2), 420);
            }
            rightWallTimer = 0.0f;
        }
        
    }
}
