/*
 * Moves a box that spins at random rates of 1 to 5 degrees per second per axis and drifts 5 units
 * per second toward negative z. Beam hits take 8 of its 20 HP and a bomb explosion zeroes it. At
 * zero it adds score and is destroyed.
 */
using UnityEngine;

public class PresentEmerge : MonoBehaviour {
    //random Rotate Radius
    float Radx;
    float Rady;
    float Radz;

    int HP = 20;

	// Use this for initialization
	void Start () 
    {
        Radx = Random.Range(1.0f,5.0f);
        Rady = Random.Range(1.0f,5.0f);
        Radz = Random.Range(1.0f,5.0f);
	}
	
	void Update()
    {

        //if dead
        if (HP <= 0)
        {
            // The check runs on the Update after a hit, so three beams take HP to -4 and it dies
            // on the next frame.
            ScoreManager.score += 50;
            ScoreManager.BornusScore = 50;

            TutorialExplnae.destroycheck = 1;

            Destroy(gameObject);
        }

        transform.Rotate(Radx * Time.deltaTime, Rady * Time.deltaTime, Radz * Time.deltaTime);

        transform.position += new Vector3(0, 0, -5 * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        //when hit beem 
        if(other.tag == "beam")
        {
            HP -= 8;
        }
        //when hit Bomb
        if(other.tag == "BombExplosion")
        {
            HP = 0;
        }
    }
}
