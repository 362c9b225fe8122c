/*
 * Plays a short wobble on the z rotation when the object enters a wall trigger, then ignores
 * further wall hits for 1.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Crashenemy : MonoBehaviour
{
    /// <summary>
    /// Static, so one collision blocks wall reactions on every Crashenemy, not just this one.
    /// </summary>
    public static bool damagelag = false;   //他のスクリプトからも見れる変数

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "wall" && !damagelag)
        {
            StartCoroutine("Crasheffect");
            StartCoroutine("DamageLag");    //DamagLagを実行
        }
    }

    //ぶつかるとビビるやつ
    IEnumerator Crasheffect()
    {
        // Rotations are applied per frame, not per second: +21, -18.9, +19.2 and -21.6 degrees
        // plus the final +0.3 sum to zero, returning the object to its starting angle.
        for (int i = 0; i < 10; i++)
        {
            transform.localEulerAngles += new Vector3(0, 0, 2.1f);
            yield return null;
        }
        for (int i = 0; i < 7; i++)
        {
            transform.localEulerAngles -= new Vector3(0, 0, 2.7f);
            yield return null;
        }
        for (int i = 0; i < 8; i++)
        {
            transform.localEulerAngles += new Vector3(0, 0, 2.4f);
            yield return null;
        }
        for (int i = 0; i < 12; i++)
        {
            transform.localEulerAngles -= new Vector3(0, 0, 1.8f);
            yield return null;
        }
        transform.localEulerAngles += new Vector3(0, 0, 0.3f);
        yield return null;
    }

    //壁に埋まらないようにするやつ
    IEnumerator DamageLag()
    {
        damagelag = true;
        yield return new WaitForSeconds(1.2f);
        damagelag = false;
    }

    //途中で消えても次の壁で反応するように
    private void OnDisable()
    {
        // Deactivating the object stops DamageLag before it can clear the flag, so the flag is
        // cleared here.
        damagelag = false;
    }
}
