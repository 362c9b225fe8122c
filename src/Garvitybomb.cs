/*
 * Fires a bomb toward the camera every 10 seconds. Once the bomb passes a depth threshold, it is
 * swapped for a gravity-field object that pulls the Player's Rigidbody toward it each frame. After
 * that pull ends, a short-lived blast collider appears and the Player is shoved away from the
 * field. Objects are looked up by tag every time rather than kept in fields, so the coroutines
 * rely on those tagged objects being present.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/* 重力爆弾インスペクタに必要なもの
  Gbomb
    -タグ:BombGravityに変更
    -プレハブ化していない
  Bombcollider
    -タグ:BombExplosionに変更
    -Scaleは1.0
  gravityeffect
    -プレハブ化している
    -Rigidbodyのvelocityのxとyが２０ｆほどになっている
 */
// 重力弾は体当たりすると破壊時の範囲攻撃が強すぎて体験居心地が悪すぎて作るのをやめた

public class Garvitybomb : MonoBehaviour
{

    public GameObject Gbomb;       // プレイヤーが放つ重力弾
    public GameObject gravityeffect;　// 重力爆弾
    public GameObject Bombcollider; // 重力爆弾爆発範囲
    private float PergravityX;      // ０フレーム前の重力爆弾X
    private float PergravityY;      // ０フレーム前の重力爆弾Y
    /// <summary>
    /// Changes the Player's velocity once per in-range frame, so over Gravity's 300 frames the pull
    /// can add up to 300 × 0.49 = 147 units of speed.
    /// </summary>
    private float g = 0.49f;        // 重力定数
    public Text test7;
    public Text test8;
    // Start is called before the first frame update
    void Start()
    {
        // Started by name so that shootloop can restart itself the same way.
        StartCoroutine("shootloop");
    }

    // Update is called once per frame
    void Update()
    {
        if(GameObject.FindGameObjectWithTag("Gbomb") != null){
            // A bomb from Shot starts at z 60 moving at -70 per second, so it crosses -2.93 after
            // about 62.93 / 70 ≈ 0.9 s; the field spawns where the bomb was at that moment.
            if(GameObject.FindGameObjectWithTag("Gbomb").transform.position.z <= -2.93){
                Instantiate(gravityeffect, GameObject.FindGameObjectWithTag("Gbomb").transform.position, transform.rotation);
                Destroy(GameObject.FindGameObjectWithTag("Gbomb"));
                StartCoroutine("Gravity");
            }
        }
    }

    private IEnumerator Gravity(){　// 画面上敵弾クラスの重力Coroutine

        GameObject gravityField = GameObject.FindGameObjectWithTag("Gravityeffect");
        float Gx = 0;
        float Gy = 0;
        float distance = 0;
        float θ = 0;

        // Runs for 300 frames, about 5 s at 60 frames per second; the pull applies only on frames
        // where this object is within 8 units of the field.
        for(int i = 0; i < 300; i++){
            test7.text = (-g * Mathf.Cos(θ)).ToString();
            test8.text = (-g * Mathf.Sin(θ)).ToString();
            distance = Vector3.Distance(GameObject.FindGameObjectWithTag("Gravityeffect").transform.position, transform.position);
            if(distance < 8f) {
                Gx = GameObject.FindGameObjectWithTag("Gravityeffect").transform.position.x - transform.position.x;
                Gy = GameObject.FindGameObjectWithTag("Gravityeffect").transform.position.y - transform.position.y;
                // Atan only returns angles between -π/2 and π/2, so the branches fix the sign: for
                // Gx > 0 adding (cos θ, sin θ) points toward the field, and for Gx < 0 subtracting
                // it does. Each case gives the Player 0.49 toward the field, and with Gx = 0, θ is
                // ±π/2. When Gy is exactly 0, nothing is added.
                θ = Mathf.Atan(Gy/Gx);
                if(Gx>0){
                    if(Gy>0){ 
                        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity -= new Vector3(-g * Mathf.Cos(θ), -g * Mathf.Sin(θ), 0);
                     } else if (Gy<0) {
                        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity -= new Vector3(-g * Mathf.Cos(θ), -g * Mathf.Sin(θ), 0);
                     }
                } else if (Gx<0) {
                    if(Gy>0){
                        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity -= new Vector3(g * Mathf.Cos(θ), g * Mathf.Sin(θ), 0);
                     } else if (Gy<0) {
                        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity -= new Vector3(g * Mathf.Cos(θ), g * Mathf.Sin(θ), 0);
                     }
                } else if (Gy>0){
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity -= new Vector3(-g * Mathf.Cos(θ), -g * Mathf.Sin(θ), 0);
                } else if (Gy<0){
                    GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity -= new Vector3(-g * Mathf.Cos(θ), -g * Mathf.Sin(θ), 0);
                }
            }        
            yield return null;
        }
        Destroy(gravityField);
        // The blast collider exists for 0.1 s while Explode runs alongside it, then it is
        // destroyed.
        GameObject blast = Instantiate(Bombcollider, GameObject.FindGameObjectWithTag("Gravityeffect").transform.position, transform.rotation);
        StartCoroutine("Explode");
        yield return new WaitForSeconds(0.1f);
        Destroy(blast);
    }


    private IEnumerator Explode(){ // 位置偏移させるコルーチン
        // Distance and angle are taken once at the start, so the push happens only if this object
        // is within 1.5 units of the field right then.
        float distance = Vector3.Distance(GameObject.FindGameObjectWithTag("Gravityeffect").transform.position, transform.position);
        float Gx = GameObject.FindGameObjectWithTag("Gravityeffect").transform.position.x - transform.position.x;
        float Gy = GameObject.FindGameObjectWithTag("Gravityeffect").transform.position.y - transform.position.y;
        float θ = Mathf.Atan(Gy/Gx);
        if(distance < 1.5f){
            for(int i = 0; i < 5; i++){
                // Mirrors Gravity with the sign flipped: each of the 5 frames moves the Player's
                // transform 1 unit straight away from the field, 5 units in all.
                if(Gx>0){
                        if(Gy>0){
                            GameObject.FindGameObjectWithTag("Player").transform.position += new Vector3(-Mathf.Cos(θ), -Mathf.Sin(θ), 0);
                        } else if (Gy<0) {
                            GameObject.FindGameObjectWithTag("Player").transform.position += new Vector3(-Mathf.Cos(θ), -Mathf.Sin(θ), 0);
                        }
                    } else if (Gx<0) {
                        if(Gy>0){
                            GameObject.FindGameObjectWithTag("Player").transform.position += new Vector3(Mathf.Cos(θ), Mathf.Sin(θ), 0);
                        } else if (Gy<0) {
                            GameObject.FindGameObjectWithTag("Player").transform.position += new Vector3(Mathf.Cos(θ), Mathf.Sin(θ), 0);
                        }
                    } else if (Gy>0){
                        GameObject.FindGameObjectWithTag("Player").transform.position += new Vector3(-Mathf.Cos(θ), -Mathf.Sin(θ), 0);
                    } else if (Gy<0){
                        GameObject.FindGameObjectWithTag("Player").transform.position += new Vector3(-Mathf.Cos(θ), -Mathf.Sin(θ), 0);
                    }
                    yield return null;
            }
        }
    }



    private IEnumerator shootloop()　// 射撃ループ
    {
        Shot();
        // Waits 10 s of real time, unaffected by Time.timeScale, then starts a fresh copy of this
        // coroutine and ends.
        yield return new WaitForSecondsRealtime(10f);
        StartCoroutine("shootloop");
    }

    private void Shot()　// 射撃メソッド
    {
        GameObject clone = Instantiate(Gbomb, new Vector3(0, 0, 60), Quaternion.identity);
        // Sends the bomb toward negative z at 70 units per second, with random drift of up to 10
        // in x and 6 in y.
        clone.GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-10f, 10f), Random.Range(-6f, 6f), -70f);
    }
    
}
