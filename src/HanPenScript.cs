/*
 * Moves an enemy toward negative z while it spins, and takes HP off it when tagged projectiles
 * hit. It is deactivated when its HP runs out, which awards 500 score, or when it passes z -10.
 * Because it is deactivated rather than destroyed, OnEnable resets it each time it is enabled
 * again.
 */
using UnityEngine;

public class HanPenScript : MonoBehaviour
{
    int direction;
    float speed;
    float turnSpeed;
    private float HP;
    private GameObject explosionSpeaker;
    private GameObject damageSpeaker;
    public AudioClip explosion;
    public AudioClip damaged;
    // Start is called before the first frame update
    void Start()
    {
        explosionSpeaker = GameObject.FindGameObjectWithTag("Audio");
        damageSpeaker = GameObject.FindGameObjectWithTag("AudioDamaged");
    }

    void OnEnable(){ // 初期化　再初期化
        HP = 150;
        // Integer Random.Range excludes its upper bound, so this gives -1 or 0, and 0 becomes 1
        // below; the spin goes either way at 20–40 degrees per second.
        direction = Random.Range(-1, 1);
        speed = Random.Range(-10f, -25f);
        turnSpeed = Random.Range(20f,40f);
        if(direction == 0) {direction = 1;}
    }

    // Update is called once per frame
    void Update()
    {
        // Update continues after deactivation, so a killed enemy still moves one last step this
        // frame.
        if(HP <= 0){
            ScoreManager.score += 500;
            ScoreManager.BornusScore = 500;
            explosionSpeaker.GetComponent<AudioSource>().PlayOneShot(explosion);
            gameObject.SetActive(false);
        }
        transform.position += new Vector3(0, 0, speed*Time.deltaTime);
        transform.Rotate(new Vector3(direction*turnSpeed*Time.deltaTime, 0 ,0));
        if(this.transform.position.z < -10){
                gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider other){
        // From 150 HP, 19 beam hits (152 damage) or 5 dvBullet hits destroy it.
        if(other.tag == "beam"){
            HP += -8;
            damageSpeaker.GetComponent<AudioSource>().PlayOneShot(damaged);
        }
        if(other.tag == "dvBullet"){
            HP += -30;
        }
        if(other.tag == "threeway"){
            HP -= 6;
        }
        if(other.tag == "BombExplosion"){
            HP = 0;
        }

    }
}
