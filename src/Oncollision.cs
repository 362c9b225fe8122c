/*
 * On any collision with this object, sets the x velocity of the rigidbody tagged "Player" to -6,
 * keeping y and z, and changes the test4 label from "No hit" to "hit".
 */
using UnityEngine;
using UnityEngine.UI;

public class Oncollision : MonoBehaviour {
    public Text test4;
    public Rigidbody player;
    // Use this for initialization
    void Start () {
        test4.text = "No hit";
    }
	
	// Update is called once per frame
	void Update () {
    }

    void OnCollisionEnter (Collision collision){
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity = new Vector3(-6.0f, GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity.y, GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity.z);
    
        test4.text = "hit";
    }
}
