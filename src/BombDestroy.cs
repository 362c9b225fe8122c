/*
 * Destroys a bomb 0.5 seconds after it is enabled, or as soon as it touches an enemy, and spawns
 * the explosionCollider prefab where it was destroyed.
 */
using UnityEngine;

public class BombDestroy : MonoBehaviour
{
    public GameObject explosionCollider;
    // Use this for initialization
    void Start()
    {

    }
    private void OnEnable()
    {
        Invoke("DestroyThis", 0.5f);    //DestroyThisで書いてる内容の処理を0.5f秒後にしてください
    }

    void DestroyThis()   //0.5f秒後に処理することを書くメソッド
    {
        CancelInvoke();
        Destroy(this.gameObject);
    }
    private void OnDestroy()
    {
        //Destroyされるときの処理ここに書いていく
        if (!gameObject.scene.isLoaded) return;    //シーンを閉じるときは出さない
        // Spawned from OnDestroy, so both timed and enemy-contact destruction leave an explosion.
        Instantiate(explosionCollider, transform.position, Quaternion.identity);
    }
    private void OnTriggerEnter(Collider other)
    {
        //敵に当たったらここの処理
        if (other.tag == "enemy")
        {
            CancelInvoke();
            Destroy(this.gameObject);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
