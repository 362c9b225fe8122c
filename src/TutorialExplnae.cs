/*
 * Drives a step-by-step tutorial from Update. Each step shows its Japanese title and hint, spawns
 * practice walls, tanks or enemies, and adds to pushtime while the player performs that step's
 * action. When pushtime reaches pushmax (6), the step advances, pushtime resets and LagTimes
 * pauses the sequence for 2 seconds while "OK!!" shows. Input comes from KeyChange.KeyName when
 * title_script.keytype is 1 and from gamepad axes and buttons when it is 2. Lag sets freeze for
 * eachlagtime seconds, so press-based steps count one press per cooldown, and the Slider shows
 * pushtime / pushmax.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TutorialExplnae : MonoBehaviour {
    /// <summary>
    /// Shared by all instances. Steps 6 and 7 treat the value 1 as one destroyed target, add 3 to
    /// pushtime and reset it to 0, so two such events finish either step.
    /// </summary>
    public static int destroycheck = 0;

    public Text ClearGaugetext;
    public Text explane;
    public Text Subexplane;
    public Text kuriatext;
    public Image backgro;
    public Slider ClearGauge;
    public GameObject tankA;
    public GameObject tankB;
    public GameObject Walls;
    public GameObject Hanpens;
    public GameObject g;
    public GameObject hapen;
    public GameObject enemy;

    /// <summary>
    /// Current tutorial step, starting at 1; values past 7 fall into the default case.
    /// </summary>
    int step;
    /// <summary>
    /// Progress in the current step, compared with pushmax and reset to 0 on each advance.
    /// </summary>
    private float pushtime;
    private float pushmax;
    /// <summary>
    /// Gamepad slow-move toggle for step 4, where 1 is off and -1 is on.
    /// </summary>
    private int slowToggle = 1;

    /// <summary>
    /// True during the 2 second pause after a step completes, when Update skips all step logic.
    /// </summary>
    private bool lagon;
    /// <summary>
    /// Cooldown in seconds that Lag reads when it starts: 8 for bombs and 0.7 for spins.
    /// </summary>
    private float eachlagtime;
    private bool freeze;
    private bool tanksSent;

    private float gaugebefore;
    /// <summary>
    /// Spawn timer shared by steps 1, 6 and 7; starting at 3 makes the first wall appear on the
    /// first frame.
    /// </summary>
    private float times;



    // Use this for initialization
    void Start () {
        step = 1;
        lagon = false;
        pushmax = 6;
        freeze = false;
        eachlagtime = 0;
        tanksSent = false;
        times = 3.0f;
        ClearGaugetext.text = "クリアゲージ";
        gaugebefore = 0;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (!lagon)
        {
            switch (step)
            {
                case 1:
                    explane.text = "1.移動";
                    Subexplane.text = "移動して迫りくる壁とはんぺんをよけてみましょう";
                    hapen.SetActive(false);
                    // Incremented every frame in most steps; step 5 sets it to -24 when it
                    // completes.
                    PlayerUI.recoverpoint++;

                    times += Time.deltaTime;
                    // Every 3 seconds a wall spawns at x = 15 or x = -15, chosen by
                    // Random.Range(0, 2), which returns 0 or 1.
                    if (times >= 3.0f)
                    {
                       int i;
                        if (Random.Range(0,2) ==1)
                        {
                            i = 1;
                        }
                        else
                        {
                            i = -1;
                        }

                        GameObject o = Instantiate(Walls);
                        o.transform.position = new Vector3(15 * i, -90, 440);
                        times = 0;

                    }

                    // Holding any movement input adds real time, so about 6 seconds of movement
                    // finishes this step.
                    switch(title_script.keytype)
                    {
                        case 1:
                            if (Input.GetKey(KeyChange.KeyName[0])
                            ||Input.GetKey(KeyChange.KeyName[1])
                            ||Input.GetKey(KeyChange.KeyName[2])
                            ||Input.GetKey(KeyChange.KeyName[3]))
                            pushtime += Time.deltaTime;
                             break;
                        case 2:
                            if (
                            Input.GetAxisRaw("Horizontal") != 0
                            || Input.GetAxisRaw("Vertical") != 0
                            )
                                pushtime += Time.deltaTime;
                            break;
                    }
                  
                    if (pushmax <= pushtime)
                    {
                        
                        
                        // StartCoroutine runs LagTimes up to its first wait right away, so lagon
                        // is already true and the gauge below drops to 0 in this same frame.
                        step++;
                        pushtime = 0;
                        StartCoroutine("LagTimes");

                        
                    }
                    break;
                case 2:
                    explane.text = "2.Shift移動";
                    Subexplane.text = "緊急回避したい場合は移動キーを同じ方向に二回押して「シフト移動」が出来ます";
                    switch(title_script.keytype)
                    {
                        case 1:
                            // Keyboard time counts double here, so holding KeyName[2] or
                            // KeyName[3] for 3 seconds reaches 6.
                            if (
                            Input.GetKey(KeyChange.KeyName[2])
                            || Input.GetKey(KeyChange.KeyName[3])
                            ) pushtime += Time.deltaTime*2;
                            break;
                        case 2:
                            // On a gamepad each press of button 2 adds 1, so six presses are
                            // needed.
                            if (Input.GetKeyDown(KeyCode.JoystickButton2)) pushtime++;
                            break;
                    }
                    PlayerUI.recoverpoint++;


                    if (pushmax <= pushtime)
                    {
                       
                        step++;
                        pushtime = 0;
                        StartCoroutine("LagTimes");

                    }
                    break;
                case 3:

                    explane.text = "3.ボム";
                    Subexplane.text = "画面に敵がいっぱいの時にはボムを使いましょう、画面上の敵を一掃することが出来ます";
                    // Set every frame, so each bomb press freezes input for 8 seconds.
                    eachlagtime = 8.0f;
                    PlayerUI.recoverpoint++;
                    switch(title_script.keytype)
                    {
                        case 1:
                            if (Input.GetKeyDown(KeyChange.KeyName[6]) && !freeze)
                            {
                                // Each accepted press adds 3, so two bombs finish the step, and
                                // freeze blocks further presses until Lag ends.
                                pushtime += 3.0f;
                                StartCoroutine("Lag");
                            }
                            break;
                        case 2:
                            if (Input.GetKeyDown(KeyCode.JoystickButton1) && !freeze)
                            {
                                pushtime += 3.0f;
                                StartCoroutine("Lag");
                            }
                            break;
                    }
                    
                    if (pushmax <= pushtime)
                    {
                        
                        step++;
                        pushtime = 0;
                        StartCoroutine("LagTimes");

                    }
                    break;
                case 4:
                    explane.text = "4.スロームーブ";
                    Subexplane.text = "移動を遅くすることにより正確に操作が出来ます";
                    PlayerUI.recoverpoint++;
                    switch(title_script.keytype)
                    {
                        case 1:
                            // Holding KeyName[4] for 6 seconds completes this step.
                            if (Input.GetKey(KeyChange.KeyName[4])) pushtime += Time.deltaTime;
                            break;
                        case 2:
                            // Each press of button 10 flips the toggle, and time counts only while
                            // slowToggle is -1.
                            if (Input.GetKeyDown(KeyCode.JoystickButton10)) slowToggle *= -1;
                            if(slowToggle==-1)
                            pushtime += Time.deltaTime;
                            break;
                    }
                    if (pushmax <= pushtime)
                    {
                       
                        step++;
                        pushtime = 0;
                        StartCoroutine("LagTimes");

                    }
                    break;
                case 5:
                    explane.text = "5.スピン";
                    Subexplane.text = "スピンすることで一瞬の間、回避することができます";
                    PlayerUI.recoverpoint++;
                    switch(title_script.keytype)
                    {
                        case 1:
                            if (Input.GetKeyDown(KeyChange.KeyName[7]) && !freeze)
                            {
                                // Each spin adds 1, so six spins are needed, at most one per
                                // cooldown.
                                pushtime += 1.0f;
                                StartCoroutine("Lag");
                            }
                            break;
                        case 2:
                            if 
                            ((
                            Input.GetKeyDown(KeyCode.JoystickButton4)
                            || 
                            Input.GetKeyDown(KeyCode.JoystickButton5)
                            || 
                            Input.GetKeyDown(KeyCode.JoystickButton6)
                            || 
                            Input.GetKeyDown(KeyCode.JoystickButton7)) && !freeze)
                            {
                                pushtime += 1.0f;
                                StartCoroutine("Lag");
                            }
                            break;
                    }
                    
                    // Set after the input check, so a spin on this step's first frame still waits
                    // the 8 seconds left over from step 3.
                    eachlagtime = 0.7f;
                    if (pushmax <= pushtime)
                    {
                        
                        step++;
                        pushtime = 0;
                        StartCoroutine("LagTimes");
                        // Replaces the per-frame increments once spins are done; step 6 does not
                        // increment it.
                        PlayerUI.recoverpoint = -24;
                    }
                    break;
                case 6:
                    explane.text = "6.補給タンク";
                    Subexplane.text = "緑色がエネルギータンク\u3000オレンジ色がボムタンクです\nそれぞれ撃って壊すとなぜか補給されます";
                    times += Time.deltaTime;
                    
                    if (times >=8.0f)
                    {
                        Instantiate(tankA, new Vector3(5, 0, 50), Quaternion.identity);
                        Instantiate(tankB, new Vector3(-5, 0, 50), Quaternion.identity);
                        times = 0;
                    }
                    // The first pair of tanks spawns as soon as the step begins, and later pairs
                    // follow every 8 seconds of the shared timer.
                    if(!tanksSent)
                    {
                        Instantiate(tankA, new Vector3(5, 0, 50), Quaternion.identity);
                        Instantiate(tankB, new Vector3(-5, 0, 50), Quaternion.identity);
                        tanksSent = true;
                    }
                    if (destroycheck == 1)
                    {
                        pushtime += 3f;
                        destroycheck = 0;
                    }
                    if (pushmax <= pushtime)
                    {
                       
                        step++;
                        pushtime = 0;
                        // Setting the timer to 8 makes step 7 spawn its first enemy on its first
                        // frame, since 8 ≥ 4.
                        times = 8;
                        StartCoroutine("LagTimes");
                    }


                    break;
                case 7:
                    explane.text = "7.基本的な敵";
                    Subexplane.text = "敵によって動き方が違います。しっかりと観察して動きを見ましょう";
                    PlayerUI.recoverpoint++;
                    times += Time.deltaTime;

                    if (times >= 4.0f)
                    {
                        Instantiate(enemy, new Vector3(5, 0, 50), Quaternion.identity);
                        times = 0;
                    }
                    if (destroycheck == 1)
                    {
                        pushtime += 3f;
                        destroycheck = 0;
                    }

                    if (pushmax <= pushtime)
                    {
                        
                        step++;
                        pushtime = 0;
                        StartCoroutine("LagTimes");
                        // g is created once, on the frame step 7 completes.
                        Instantiate(g);
                    }
                    break;
                // Past step 7 pushtime is no longer increased, so it stays 0 and the step never
                // advances again.
                default:
                    explane.text = string.Empty;
                    Subexplane.text = "Pキー(コントローラーはPSボタン)でポーズして戻る";
                    hapen.SetActive(true);
                    times += Time.deltaTime;
                    
                   if (pushmax <= pushtime)
                    {
                        
                        step++;
                        pushtime = 0;
                        StartCoroutine("LagTimes");
                    }
                    break;
            }
            // Runs only when not paused; during LagTimes the gauge keeps its last value and
            // kuriatext shows OK!!.
            ClearGauge.value = pushtime / pushmax;
            gaugebefore = ClearGauge.value;
            kuriatext.text = string.Empty;

        }
        else
        {
            kuriatext.text = "OK!!";
        }
    }
    IEnumerator Lag()
    {
        // While freeze is true, the bomb and spin steps ignore presses.
        freeze = true;
        yield return new WaitForSeconds(eachlagtime);
        freeze = false;
    }
    IEnumerator LagTimes()
    {
        // While lagon is true, Update skips the step switch entirely, so no timer, spawn or input
        // advances for 2 seconds.
        lagon = true;
        yield return new WaitForSeconds(2.0f);
        lagon = false;


    }

}
