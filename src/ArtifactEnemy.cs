/*
 * Moves an enemy toward negative z at 10 units per second while it bobs up and down and spins. It
 * takes damage from beam and bomb explosion triggers, and on death adds score, plays an explosion
 * sound and deactivates itself.
 */
using UnityEngine;

public class ArtifactEnemy : MonoBehaviour
{
    public GameObject Player;
    Vector3 rotateram;
    Vector3 pvec;
    Vector3 NormVec;
    int HP;

    public AudioClip explosion;     
    public AudioClip damaged;       //AudioClip = 音声ファイルといっていい

    private GameObject explosionSpeaker; //効果音再生オブジェクト
    private GameObject damageSpeaker;    //効果音再生オブジェクト
    private float θ;                     //動き計算用

    // Use this for initialization
    void Start()
    {
        HP = 30;
        explosionSpeaker = GameObject.FindGameObjectWithTag("Audio"); //Unityちゃんからくる音声をここで見つける
        damageSpeaker = GameObject.FindGameObjectWithTag("AudioDamaged");
    }

    /// <summary>
    /// Rotation speeds are integers from 20 to 39 degrees per second on each axis, picked anew each
    /// time the object is enabled.
    /// </summary>
    private void OnEnable()
    {
        //いろんな方向へ回転して飛んでって欲しいので、回転もする

        rotateram = new Vector3(Random.Range(20, 40), Random.Range(20, 40), Random.Range(20, 40));
    }

    // Update is called once per frame
    void Update()
    {
        if (HP <= 0)
        {
            ScoreManager.score += 300;
            ScoreManager.BornusScore = 300;
            explosionSpeaker.GetComponent<AudioSource>().PlayOneShot(explosion);
            this.gameObject.SetActive(false);
        }

        //お皿が飛んできて、斜めを往復しながら飛んでく
        θ += Time.deltaTime;
        // The vertical speed 20 * sin(2θ) integrates to -10 cos(2θ), so the object swings through
        // a 20-unit height range every π seconds while moving forward.
        transform.position += new Vector3(0, 20 * Mathf.Sin(2 * θ) * Time.deltaTime, -10 * Time.deltaTime);
        // θ is wrapped by 2π to keep it small; the sine gives the same value either way.
        if(θ > Mathf.PI*2)
        {
            θ = θ - (Mathf.PI * 2);
        }
        transform.Rotate(rotateram.x * Time.deltaTime, rotateram.y * Time.deltaTime, rotateram.z * Time.deltaTime);



        if (this.transform.position.z < -10)
        {
            this.gameObject.SetActive(false);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "beam")
        {
            // 30 HP at 8 per beam hit takes four hits: 30, 22, 14, 6, then -2.
            HP -= 8;
            damageSpeaker.GetComponent<AudioSource>().PlayOneShot(damaged);   //出す(ダメージ)
        }

        if (other.tag == "BombExplosion")
        {
            HP = 0;
        }
    }
}
