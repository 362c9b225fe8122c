/*
 * Drives a boss fight. Update counts IdleTime down, and when it drops below zero with no attack
 * running, Attack picks one of five coroutines: missiles, gun shots, arm beams, movement or the
 * main beam. Each one ends by adding to IdleTime and clearing Action. Missilelaunch, Gun and
 * ArmBeamlaunch reuse inactive objects from their lists before instantiating and adding new ones,
 * so the pools only grow. The boss's own collider is on only while Beam has the cover open. Below
 * 200 HP a mad phase brings faster idling and doubled counts, and below 0 Destroyed plays a staged
 * ending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Boss : MonoBehaviour
{
	[SerializeField] Animator Body, Canon;
	[SerializeField] GameObject boss;

    [SerializeField] GameObject PrefabMissile; 
    [SerializeField] GameObject PrefabArmBeam;

    [SerializeField] List<GameObject> ArmBeam;
    [SerializeField] List<GameObject> Missile;    

    /// <summary>
    /// Starts at 600; the thresholds of 400 and 200 in Update speed up idling and start the mad
    /// phase.
    /// </summary>
    float HP = 600;
    /// <summary>
    /// Index of the previous attack; starting at 3 means the first Attack cannot choose Move.
    /// </summary>
    int LastAct = 3;
    /// <summary>
    /// True while an attack runs; Update only counts IdleTime down and starts attacks while it is
    /// false.
    /// </summary>
    bool Action =false;
    /// <summary>
    /// Seconds left before the next attack; attacks add to it when they finish and Update subtracts
    /// from it.
    /// </summary>
    float IdleTime = 0;

    private Vector3 MissilePos = new Vector3(-7,0,0);

    private Quaternion MissileRot = Quaternion.Euler(-80,90,0);
    private Quaternion ABRot = Quaternion.Euler(90,-45,0);

    [SerializeField] GameObject LArmBeam,RArmBeam;

    private GameObject Player;

    bool Mad;

    float MoveTime = 0;
    [SerializeField]GameObject[] FirstPar ,SecondPar, TherdPar ,beam;
    bool Beaming;

    // Use this for initialization
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        // The collider stays off until Beam opens the cover, so this object's trigger damage only
        // lands during a beam.
        GetComponent<Collider>().enabled =false;
        Action = true;
      
        // Opens with a 6-second beam; Action is already true, so no other attack starts before the
        // beam ends.
        StartCoroutine(Beam(6));
    }

    // Update is called once per frame
    void Update()
    {
        // HP is a float and the test is strictly below zero, so exactly 0 HP does not yet end the
        // fight.
        if (HP < 0)
        {
            // These names match coroutines started by string; Beam and Gun were started from
            // IEnumerator values and are not stopped here.
            StopCoroutine("Missilelaunch");
            StopCoroutine("Move");
            StopCoroutine("ArmBeamlaunch");
            // Detaching the missiles means that deactivating boss at the end of Destroyed no
            // longer deactivates them along with it.
            foreach(GameObject g in Missile)
            {
                g.transform.SetParent(null);
            }
            StartCoroutine(Destroyed());
            // Disabling the component stops Update, so this branch runs once; coroutines already
            // started, Destroyed among them, keep running.
            enabled = false;
        }
        else
        {
            // Runs once because Mad is never reset: a 20-second beam and a 50-missile volley start
            // together, with Action held true.
            if (!Mad && HP < 200)
            {
                Mad = true;
                StartCoroutine(Beam(20));
                StartCoroutine("Missilelaunch", 50);
                Action = true;
            }

            Debug.Log(IdleTime);
            // IdleTime falls at 1 per second, 2 below 400 HP, and 3 in the mad phase, since Mad
            // only turns on below 200 HP. For example, 4 seconds added after an arm beam lasts 4,
            // 2 or about 1.33 seconds.
            if (!Action)
            {
                if (Mad)
                {
                    IdleTime -= Time.deltaTime;
                }

                if(HP <400)
                {
                    IdleTime -= Time.deltaTime ;
                }

                IdleTime -= Time.deltaTime * 1;
                // The three conditions exclude each other, so at most one Attack call happens per
                // frame; the mad phase passes 2, which doubles every count drawn in Attack.
                if (IdleTime < 0 && HP >= 400)
                {
                    Attack(1);
                }
                if(IdleTime < 0 && HP <400 && !Mad)
                {
                    Attack(1);
                }
                if (IdleTime < 0 && Mad)
                {
                    Attack(2);
                }
            }
        }
    }


    void Attack(int n)
    {

        Action = true;
        // The int overload of Random.Range excludes the upper bound, giving 0 to 4. A repeat of
        // LastAct is bumped to the next index, wrapping 5 to 0, so the same index is never chosen
        // twice in a row. For example, LastAct 4 with a roll of 4 gives 0.
        int i = Random.Range(0,5);
        if(i == LastAct)
        {
            i++;
            if(i == 5)
            {
                i = 0;
            }
        }

        LastAct = i;


        switch (i)
        {
            case 0:
                // If this attack is already running, nothing new starts, and Action stays true
                // until the running coroutine clears it.
                if (!Missiling)
                {
                    // The counts drawn are: missiles 2 to 9, gun shots 5 to 19, arm beams 10 to
                    // 39, moves 2 to 5 and beam seconds 2 to 5, each multiplied by n.
                    StartCoroutine("Missilelaunch", Random.Range(2, 10) * n);
                    Missiling = true;
                }
                break;
            case 1:
                if (!Gunning)
                {
                    StartCoroutine(Gun(Random.Range(5, 20) * n));
                    Gunning = true;
                }
                break;
            case 2:

                if (!ArmBeaming)
                {
                    StartCoroutine("ArmBeamlaunch", Random.Range(10, 40) * n);
                    ArmBeaming = true;
                }
                break;
            case 3:
                StartCoroutine("Move", Random.Range(2, 6) * n);
                break;

            case 4:
                if (!Beaming)
                {
                    StartCoroutine(Beam(Random.Range(2, 6) * n));
                }
                else
                {
                    // A beam already in progress hands control straight back, so Update picks
                    // again on the next frame while IdleTime is still below zero.
                    Action = false;
                }
                break;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "beam")
        {
            // Beam hits cost 1 HP and bomb explosions cost 10.
            Damage(1);
        }

        if (other.tag == "BombExplosion")
        {
            Damage(10);
        }
    }

    public void Damage(int d)
    {
        HP -= d;
    }

    IEnumerator Missilelaunch(int n)
    {
        // ToArray iterates over a copy of the list. Each inactive pooled missile is placed at a
        // random z between -3 and 3 in local space and launched, 0.1 seconds apart, until n
        // reaches zero.
        foreach (GameObject g in Missile.ToArray())
        {
            
            if (!g.activeSelf)
            {
                g.transform.localPosition = new Vector3(-7,0,Random.Range(-3f,3f));
                g.transform.localRotation = MissileRot;
                g.SetActive(true);
                n--;
                if (n > 0)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                else
                {   
                    break;
                }
            }
        }


        // Any count the pool could not cover is filled with new instances, parented to boss and
        // added to Missile for reuse.
        if(n > 0)
        {
            for(int i = 0 ; i < n ; i++)
            {
                yield return new WaitForSeconds(0.1f);
                GameObject g = Instantiate(PrefabMissile);
                g.transform.SetParent(boss.transform);
                g.transform.localPosition = new Vector3(-7, 0, Random.Range(-3f, 3f));
                g.transform.localRotation = MissileRot;
                if (!g.activeSelf)
                {
                    g.SetActive(true);
                }
                Missile.Add(g);
            }
        }

        Missiling = false; 
        // n is not decreased in the spawning loop, so the idle time added is 4 plus 0.1 for each
        // newly instantiated missile. For example, n 10 with 6 inactive in the pool leaves n at 4,
        // four missiles are made, and IdleTime grows by 4.4.
        IdleTime = IdleTime + 4 + 0.1f * n;
        Action = false;
    }


    IEnumerator Move(int n)
    {
     
        // Each step pushes the rigidbody with an impulse equal to the offset to a random target (x
        // -60 to 59, y -20 to 19, z 80 to 139), so farther targets get stronger pushes. The loop
        // ends early once a beam is firing.
        while(n > 0 && !Beaming)
        {
            
            Vector3 Tar = new Vector3(Random.Range(-60,60),Random.Range(-20,20),Random.Range(80,140) );

            boss.GetComponent<Rigidbody>().AddForce(Tar - boss.transform.position,ForceMode.Impulse);
            yield return new WaitForSeconds(3);
            n--;
        }

        IdleTime = IdleTime + Random.Range(2f, 5f) ; 
        Action = false;
    }

    //横に並んで出てくる
    IEnumerator ArmBeamlaunch(int n)
    {

        // Waits 1.7 seconds for the arm animation before firing.
        Body.SetBool("Ude", true);
        yield return new WaitForSeconds(1.7f);
        
        //左
        int n1 = n / 2 , n2 =( n / 2) ; //2で左右に分ける

        // Integer division splits n evenly between the arms and drops any remainder: n 15 fires 7
        // from each arm.
        foreach (GameObject g in ArmBeam)  
        {

            if (!g.activeSelf)
            {
                g.transform.position = LArmBeam.transform.position ;
                g.transform.rotation = LArmBeam.transform.rotation  * ABRot;
                g.SetActive(true);
                n1--;
                if (n1 > 0)
                {
                    yield return new WaitForSeconds(0.08f);
                }
                else
                {
                    break;
                }
            }
        }


        if (n1 > 0)
        {
            for(int i = 0 ; i < n1 ; i++)
            {
                yield return new WaitForSeconds(0.08f);
                GameObject g = Instantiate(PrefabArmBeam);
                g.transform.position = LArmBeam.transform.position;
                g.transform.rotation = LArmBeam.transform.rotation * ABRot;
                // New arm beams are not parented, so this scale applies in world terms; pooled
                // ones keep whatever scale they already had.
                g.transform.localScale = new Vector3(0.08f,0.08f,0.08f);
                if (!g.activeSelf)
                {
                    g.SetActive(true);
                }
                ArmBeam.Add(g);
            }
        }

        //右
        foreach (GameObject g in ArmBeam)
        {

            // The right-hand pass searches the list again, including objects just added on the
            // left, but those are active and get skipped.
            if (!g.activeSelf)
            {
                g.transform.position = RArmBeam.transform.position;
                g.transform.rotation = RArmBeam.transform.rotation * ABRot;
                g.SetActive(true);
                n2--;
                if (n2 > 0)
                {
                    yield return new WaitForSeconds(0.08f);
                }
                else
                {
                    break;
                }
            }
        }


        if (n2 > 0)
        {
            for (int i = 0; i < n2; i++)
            {
                yield return new WaitForSeconds(0.08f);
                GameObject g = Instantiate(PrefabArmBeam);
                g.transform.position = RArmBeam.transform.position;
                g.transform.rotation = RArmBeam.transform.rotation * ABRot;
                g.transform.localScale = new Vector3(0.08f, 0.08f, 0.08f);
                if (!g.activeSelf)
                {
                    g.SetActive(true);
                }
                ArmBeam.Add(g);
            }
        }

        ArmBeaming = false;
        Body.SetBool("Ude",false);
        // Arm beams always add a fixed 4 seconds of idle time.
        IdleTime = IdleTime + 4;
        Action = false;
    }

    /// <summary>
    /// Turns on the three particle groups at 0.4, 3.4 and 7.8 seconds, then hides boss at 10.8
    /// seconds.
    /// </summary>
    IEnumerator Destroyed()
    {
        yield return new WaitForSeconds(0.4f);
        foreach(GameObject t in FirstPar)
        {
            t.SetActive(true);
        }

        yield return new WaitForSeconds(3);
        foreach(GameObject t in SecondPar)
        {
            t.SetActive(true);
        }

        yield return new WaitForSeconds(4.4f);
        foreach(GameObject t in TherdPar)
        {
            t.SetActive(true);
        }

        yield return new WaitForSeconds(3);
        boss.SetActive(false);

        foreach (GameObject t in TherdPar)
        {
            t.SetActive(true);
        }

        yield return new WaitForSeconds(0.01f);

        boss.SetActive(false);
    }

    /// <summary>
    /// Opens the cover and exposes the collider 1.7 seconds before firing; LookAt here aims each
    /// beam object only once, when it is activated. After t seconds the particles stop, and 3 more
    /// seconds pass before the objects are deactivated and the cover closes, so a beam takes about
    /// t + 4.7 seconds.
    /// </summary>
    IEnumerator Beam(float t)
    {
        Body.SetBool("Cover", true);
        GetComponent<Collider>().enabled = true;
        yield return new WaitForSeconds(1.7f);

        // Beaming turns true only once firing starts, which also ends any running Move loop at its
        // next check.
        Beaming = true;
        //開いて →
        foreach(GameObject g in beam)
        {
            g.SetActive(true);
            g.transform.LookAt(Player.transform);
             g.GetComponent<ParticleSystem>().Play();
        }

        yield return new WaitForSeconds(t);

        //閉じる →

        foreach (GameObject g in beam)
        {
            g.GetComponent<ParticleSystem>().Stop();
        }

        yield return new WaitForSeconds(3);


        IdleTime = IdleTime + Random.Range(0f, 3f);
        Action = false;
        foreach (GameObject g in beam)
        {
            g.SetActive(false);
            
        }
        Beaming = false;
        GetComponent<Collider>().enabled = false;
        Body.SetBool("Cover", false);
    }


    IEnumerator Gun(int n)
    {
        Canon.SetBool("Gun" , true);

        // LR alternates between 1 and -1, so shots come from z +8.15 and z -8.15 in turn, 23.3
        // units along local x.
        int LR = 1;
        yield return new WaitForSeconds(1.7f);
        foreach (GameObject g in GunB)
        {

            if (!g.activeSelf)
            {
               g.transform.localPosition = new Vector3(23.3f,0, 8.15f*LR); 
               g.transform.localRotation = GunRot;
                g.SetActive(true);
                n--;

                LR *= -1;
                
                if (n > 0)
                {
                    yield return new WaitForSeconds(0.1f);
                }
                else
                {
                    break;
                }
            }
        }


        // Shots beyond what the pool covers are instantiated from PrefubGun, parented to boss and
        // added to GunB.
        if (n > 0)
        {
            for (int i = 0; i < n; i++)
            {
                yield return new WaitForSeconds(0.1f); 
                GameObject g = Instantiate(PrefubGun);
                g.transform.SetParent(boss.transform);
                g.transform.localPosition = new Vector3(23.3f, 0, 8.15f * LR);
                g.transform.localRotation = GunRot;
                if (!g.activeSelf)
                {
                    g.SetActive(true);
                }
                GunB.Add(g);
                LR *= -1;
            }
        }

        Gunning = false;
        Action = false;
        // When no beam is firing, the beam objects are deactivated here as well.
        if (!Beaming)
        foreach (GameObject g in beam)
        {
            g.SetActive(false);
        }

        Canon.SetBool("Gun", false);
        IdleTime = IdleTime + Random.Range(0f, 3f);
        Action = false;
    }
    
    /// <summary>
    /// Flags that stop Attack from starting the same missile, gun or arm beam attack twice; each is
    /// set in Attack and cleared at the end of its coroutine.
    /// </summary>
    bool Missiling, Gunning, ArmBeaming;


    [SerializeField] GameObject PrefubGun;
    [SerializeField] List<GameObject> GunB;

    private Quaternion GunRot = Quaternion.Euler(new Vector3(0,90,0));
}
