using UnityEngine;

/// <summary>
/// A shot is deactivated after 4 s, or once it passes z -10, whichever comes first.
/// </summary>
public class Bulletfalse : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }
    private void OnEnable()
    {
        Invoke("FalseBullet", 4f);
    }

    private void OnDisable()    //ゲームオブジェクトが非アクティブになった時勝手に呼ばれる
    {
        // Cancels the pending 4 s timer so it cannot deactivate the object early after it is
        // reused.
        CancelInvoke();
    }
    // Update is called once per frame
    void Update()
    {
        if (this.transform.position.z < -10)
        {
            this.gameObject.SetActive(false);
        }
    }

    void FalseBullet()
    {
        this.gameObject.SetActive(false);
    }
}
