/*
 * Keeps a fixed pool of 15 inactive enemy copies. Every 2 seconds, starting 0.05 s after Start, it
 * reactivates one of them at a random x-y spot 100 units past the player's z. Copies are reused
 * rather than created, and if all 15 are already active, a Spawn call does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class TestRandomEnemy : MonoBehaviour {
    public GameObject enemies;
    GameObject Player;

    List<GameObject> Hanpen = new List<GameObject>();
    int pooledAmount = 15;

    // Use this for initialization
    void Start () {


        //コピー生成先を所持する
        for (int i = 0; i < pooledAmount; i++)
        {
            GameObject hanpen = Instantiate(enemies);
            hanpen.SetActive(false);
            Hanpen.Add(hanpen);

        }

        //プレイヤーの情報を取得
        Player = GameObject.FindGameObjectWithTag("Player");

        //Spawn()ってメソッドを2秒間隔で呼び出す
        InvokeRepeating("Spawn", 0.05f, 2.0f);
    }
	
	// Update is called once per frame
	void Update () {

       


    }


    //クローンを生成する
    void Spawn(){
        // Scans in list order and stops at the first inactive copy, so at most one enemy appears
        // per call.
        for (int i = 0; i < pooledAmount; i++)
        {
            //もしHanpenコピー宇宙人が実行されているフレームにアクティブになっていなかったら
            if (!Hanpen[i].activeInHierarchy)
            {
                //宇宙人の場所
                Hanpen[i].transform.position = new Vector3(Random.Range(-8.0f, 8.0f), Random.Range(-6.0f, 6.0f), Player.transform.position.z + 100);//宇宙人の出現座標
                Hanpen[i].transform.rotation = transform.rotation;//宇宙人回転率
                Hanpen[i].SetActive(true);//上記に記入した通りにアクティブに
                break;
            }
        }
    }
}
