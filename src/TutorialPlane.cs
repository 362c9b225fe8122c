using System.Collections.Generic;
using UnityEngine;

public class TutorialPlane : MonoBehaviour {

    private List<GameObject> planes = new List<GameObject>();
    public GameObject skelton;
    public GameObject skeltonwall;

    private float counter;
    private float counter2;
    private float counter3;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        counter += Time.deltaTime;
        counter2 += Time.deltaTime;
        counter3 += Time.deltaTime;

        if (counter >= 0.5f)
        {
            for (int i = 0; i < 19; i++)
            {
                GameObject o = Instantiate(skelton);
                o.transform.position = new Vector3(-300 + i * 30, -105, 420);
            }
            
           
            counter = 0.0f;
        }
        if (counter2 >= 0.5f)
        {
           
            if(80 >= Random.Range(0,100))
            {
                GameObject o = Instantiate(skeltonwall);
                o.transform.position = new Vector3(-270+30* Random.Range(0, 8), -90-30 * Random.Range(0, 2), 420);
            }
            counter2 = 0.0f;
        }
        if (counter3 >= 0.5f)
        {

            if (80 >= Random.Range(0, 100))
            {
                GameObject o = Instantiate(skeltonwall);
                o.transform.position = new Vector3(30 * Random.Range(2, 10), -90 - 30 * Random.Range(0, 2), 420);
            }
            counter3 = 0.0f;
        }
        
    }
}
