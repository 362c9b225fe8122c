/*
 * Homing missile that launches upward at 40 units per second with a small random sideways drift.
 * Each frame it recomputes the constant acceleration that would bring it to the player's current
 * position in its remaining time, which starts as a random value between 3 and 5 seconds. With 0.2
 * seconds or less left it stops steering and speeds up along its last heading. It deactivates two
 * seconds after time runs out or on hitting the Player.
 */
using UnityEngine;

public class BossMissile : MonoBehaviour
{
    //プレイヤーの位置のh情報
    GameObject Player;
    TrailRenderer trail;

    private Vector3 first;

    private Vector3 vec;                //ベクトル
    private Vector3 lastvec;            //時間が切れたら、

    private Vector3 pos;                //位置
    private Vector3 beforepos;          //1個前の位置

    private float TimeLeft;             //時間

    TrailRenderer tr;

    float trailTime;

    // Use this for initialization
    void Start()
    {

    }
    private void Awake()
    {
        tr = GetComponent<TrailRenderer>();
    }
    private void OnEnable()
    {
        Player = GameObject.FindGameObjectWithTag("Player");

        vec = new Vector3(Random.Range(-3f , 3f) , 40 , Random.Range(-3f, 3f));
        pos = this.transform.position;
        TimeLeft = Random.Range(3f , 5f);
        beforepos = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.LookAt(this.transform.position + 100 * lastvec);

        Vector3 toPlayer = Player.transform.position - pos;

        Vector3 a = Vector3.zero;  //加速度 //随時更新

        a += (toPlayer - (vec * TimeLeft)) * 2 / (TimeLeft * TimeLeft);

        TimeLeft -= Time.deltaTime;
        vec += a * Time.deltaTime;

        if(TimeLeft >0.2f)
        {
            pos += vec * Time.deltaTime;
            lastvec = vec;
        }
        else
        {
            // Speed grows by 10% per frame, so it depends on frame rate: ten frames multiply it by
            // about 2.59.
            lastvec = lastvec * 1.1f;
            pos += lastvec * Time.deltaTime;
        }

        this.transform.position = pos;
        if(TimeLeft < -2)
        {
            gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            gameObject.SetActive(false);
        }
    }

    private void OnDisable()
    {
        CancelInvoke();
    }
}
