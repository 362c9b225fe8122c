/*
 * Runs the player's HUD and game state: a health bar whose fill is 0.25 at full HP, with heart1 =
 * 1/600 per HP point. Collisions lower that fill, and the static recoverpoint raises or lowers it.
 * A trailing bar, HPA, slides toward it. Update handles bomb input against the static bombshot
 * flag and a cooldown coroutine. It also toggles pause through Time.timeScale and a pause menu,
 * and recolors and fades the HUD. At zero fill it spawns explosions, then after a delay freezes
 * time, fades in a game-over screen and hands input to StoryGameOver's scene-loading menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerUI : MonoBehaviour
{   
    enum GameMode{
        Endless,Tutorial,Story
    }

    /// <summary>
    /// While false, any trigger entry outside the invulnerability window also knocks half an HP
    /// point off HPA.
    /// </summary>
    bool slipdamaging = false;

    public static int GameModeNumber = 0;


    /// <summary>
    /// HP points queued by other code. Update applies a positive value as healing capped at full
    /// and a negative one as damage, then resets it to 0 so it is applied once.
    /// </summary>
    public static int recoverpoint = 0;

    public GameObject PLAYER;
    public GameObject Pause;

    public Image HPCircle = null;
    public Image Bombback = null;
    public Image NewBomb = null;
    public Image HpBar = null;
    public Image HPA;
    public Image Carsor_l;
    public Image Carsor_r;

    int BombLagTime;

    int SelectPlace;
    int SelectPause;

    bool IsPausing = false;

    public Image BlackBoard;

    public Text Gameover;
    public Text Restart;
    public Text exitgame;
    public Text backdifficult;
    public Text Carsor;
    [SerializeField] Text gameback;
    [SerializeField] Text keyconfig;
    [SerializeField] Text titelback;

    /// <summary>
    /// Times heart1 this gives the full fill 150/600 = 0.25, the bar's starting fill.
    /// </summary>
    float MaxHp;
    Vector3 positions;
    float lastTime;
    float checktime = 0;
    float exptime = 0;

    bool checkpause;

    /// <summary>
    /// Set by kakunin after death; gates the frozen game-over screen and its menu.
    /// </summary>
    bool gameOverShown;

    public GameObject expl;

    //HpBar down speed
    float heart1;

    GameObject player;

    /// <summary>
    /// True from a bomb press until BombAnimation ends, which blocks another bomb until then.
    /// </summary>
    public static bool bombshot;
    public static bool Isrolling;

    bool checkfirst = true;
    float speedtext = 1000f;

    //damage lag
    bool Isdamaging;

    bool Istouching = false;

    Color defaultColor;


    Color defaultColorback;

    // Use this for initialization
    void Start () {
        //first HP
        HpBar.fillAmount = 0.25f;

        // Starting equal to HpBar, so the trailing bar has nothing to slide toward.
        HPA.fillAmount = 0.25f;

        // Sets Max HP
        MaxHp = 150f;

        //Sets HpBar down speed
        heart1 = 1f / 600f;

        //Finds GameObject with Tag "player"
        player = GameObject.FindGameObjectWithTag("Player");

        //Outputs for other sector
        bombshot = false;
        Isrolling = false;

        // Subtracting 1 from alpha makes elements authored fully opaque start invisible;
        // StoryGameOver fades them back in.
        BlackBoard.color -= new Color(0, 0, 0, 1);
        Gameover.transform.localScale = new Vector3(1, 0, 1);
        Restart.color -= new Color(0, 0, 0, 1);
        backdifficult.color -= new Color(0, 0, 0, 1);
        exitgame.color -= new Color(0, 0, 0, 1);

        // 0 means the game-over menu waits for any key before showing cursors.
        SelectPlace = 0;

        Carsor_l.gameObject.SetActive(false);
        Carsor_r.gameObject.SetActive(false);

        exptime = 0;

        recoverpoint = 0;

        gameOverShown = false;

        // 1 is the resume item, so the pause menu opens on it.
        SelectPause = 1;

        checkpause = false;




    
}

// Update is called once per frame
void Update () {
        //colorController
        

        ColorController();

        HpBar.color = new Color(HPrColor(), HPgColor(), 0, 1);

        //HP slider
        if (HpBar.fillAmount + heart1 * Time.deltaTime > HPA.fillAmount)
        {
            // HPA moves 30 * heart1 = 0.05 fill per second toward HpBar, so after a 30 HP hit
            // (0.05 fill) it needs about one second to catch up.
            HPA.fillAmount += 30 * heart1 * Time.deltaTime;
        }
        else if (HpBar.fillAmount - heart1 * Time.deltaTime < HPA.fillAmount)
        {
            HPA.fillAmount -= 30 * heart1 * Time.deltaTime;
        }

        //Bomb animation
        switch (title_script.keytype)
        {
            // keytype 1 reads a keyboard key from KeyChange.KeyName[6]; keytype 2 reads joystick
            // button 1.
            case 1:
                if (Input.GetKeyDown(KeyChange.KeyName[6]))
                {
                    if (bombshot == false)
                    {
                        bombshot = true;
                        NewBomb.fillAmount = 0;
                        // NewBomb is emptied, and BombAnimation refills it and clears bombshot.
                        StartCoroutine("BombAnimation");
                    }
                }
                break;
            case 2:
                if (Input.GetKeyDown(KeyCode.JoystickButton1))
                {
                    if (bombshot == false)
                    {
                        bombshot = true;
                        NewBomb.fillAmount = 0;
                        StartCoroutine("BombAnimation");
                    }
                }
                break;
        }

        if (Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.JoystickButton12))
        {
            // This only opens the pause; closing it happens through menu item 1.
            checkpause = true;
        }

        if (checkpause == true)
        {
            // A timeScale of 0 stops Time.deltaTime and scaled waits, so the pause panel animates
            // with unscaledDeltaTime.
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }

        if(Pause.transform.localScale.x <= 0.5 && checkpause == true)
        {
            // The panel grows 5 per real second until its x scale passes 0.5, roughly 0.1 s.
            Pause.transform.localScale += new Vector3(5.0f * Time.unscaledDeltaTime, 5.0f * Time.unscaledDeltaTime, 5.0f * Time.unscaledDeltaTime);
        }

        if (Pause.transform.localScale.x > 0 && checkpause == false)
        {
            Pause.transform.localScale -=new Vector3(5.0f* Time.unscaledDeltaTime, 5.0f* Time.unscaledDeltaTime, 5.0f* Time.unscaledDeltaTime);

            // Clamped so the shrink can't overshoot into a negative scale.
            if (Pause.transform.localScale.x < 0)
            {
                Pause.transform.localScale = new Vector3(0, 0, 0);
            }
        }

        // Items 1 to 3 have no wrap-around: item 1 handles only Down and item 3 only Up.
        if (checkpause == true)
        switch (SelectPause)
        {
            case 1:
                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton1))
                {
                    checkpause = false;
                }
                // The cursor sits 200 units left of and 30 above the selected text.
                Carsor.rectTransform.anchoredPosition = new Vector2(gameback.rectTransform.anchoredPosition.x - 200, gameback.rectTransform.anchoredPosition.y + 30);
                if (Input.GetKeyDown(KeyCode.DownArrow))
                {
                    SelectPause += 1;
                }
                break;
            case 2:
                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton1))
                {
                    // Time.timeScale is global and survives scene loads, so it is reset to 1
                    // before loading or the next scene would start frozen.
                    Time.timeScale = 1;
                    SceneManager.LoadScene("option");
                }
                Carsor.rectTransform.anchoredPosition = new Vector2(keyconfig.rectTransform.anchoredPosition.x - 200, keyconfig.rectTransform.anchoredPosition.y + 30);
                if (Input.GetKeyDown(KeyCode.UpArrow))
                {
                    SelectPause -= 1;
                }
                else if (Input.GetKeyDown(KeyCode.DownArrow))
                {
                    SelectPause += 1;
                }
                break;
            case 3:
                if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton1))
                {
                    Time.timeScale = 1;
                    SceneManager.LoadScene("title");
                }
                Carsor.rectTransform.anchoredPosition = new Vector2(titelback.rectTransform.anchoredPosition.x - 200, titelback.rectTransform.anchoredPosition.y + 30);
                if (Input.GetKeyDown(KeyCode.UpArrow))
                {
                    SelectPause -= 1;
                }
                break;
        }


        //when dead
        if (HpBar.fillAmount <= 0)
        {
            exptime += Time.deltaTime;

            // A new threshold between 0.15 and 0.4 s is drawn each frame. Once time is frozen,
            // deltaTime is 0, exptime stops growing and no more explosions spawn.
            if (exptime >= Random.Range(0.15f, 0.4f))
            {
                GameObject newexpl = Instantiate(expl, player.transform.position + new Vector3(Random.Range(-2.0f, 2.0f), Random.Range(-1.0f, 2.0f), Random.Range(-3.5f, -1.0f)), Quaternion.identity);
                newexpl.transform.Rotate(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
            
                exptime = 0;
            }

            // A new coroutine starts on every dead frame. The first, started when HP hit zero,
            // sets the flag 3.5 scaled seconds later.
            StartCoroutine("kakunin");
            if (gameOverShown == true)
            {

                // The pause block above sets timeScale back to 1 each unpaused frame, so it must
                // be set to 0 again on every frame here.
                Time.timeScale = 0;

                // The black overlay gains 1 alpha per real second.
                BlackBoard.color += new Color(0, 0, 0, 1 * Time.unscaledDeltaTime);

                // checktime grows 0.1 per real second. The title starts growing past 0.2 (about 2
                // s) and the menu fades in at 0.3 (about 3 s).
                if (checktime <= 0.1f + 0.2f)
                {
                    checktime += 0.1f * Time.unscaledDeltaTime;
                }
                if (Gameover.transform.localScale.y <= 1 && checktime > 0.2f)
                {
                    // The y scale grows 5 per real second, from 0 to just past 1 in about 0.2 s.
                    Gameover.transform.localScale += new Vector3(0, 5.0f * Time.unscaledDeltaTime, 0);
                }

                StoryGameOver();
            }

        }

        if (recoverpoint > 0)
        {
            // Compares the missing fill with the queued heal. At fill 0.2 (120 HP) with
            // recoverpoint 50, 0.0833 is more than the 0.05 gap, so the else branch sets both bars
            // to 0.25.
            if (MaxHp * heart1 - HpBar.fillAmount > recoverpoint * heart1)
            {
                HpBar.fillAmount += recoverpoint * heart1;
                HPA.fillAmount += recoverpoint * heart1;

            }
            else
            {
                // HPA must be updated first, because it reads HpBar's old value. After the next
                // line the gap is 0, so swapping the two would add nothing to HPA.
                HPA.fillAmount += MaxHp * heart1 - HpBar.fillAmount;
                HpBar.fillAmount += MaxHp * heart1 - HpBar.fillAmount;
            }

            recoverpoint = 0;
        }
        else if (recoverpoint < 0)
        {
            // Only HpBar drops here; HPA is left to slide down behind it.
            HpBar.fillAmount += recoverpoint * heart1;

            recoverpoint = 0;
        }

    }

    //GameOver function
    void StoryGameOver()
    {
        // Waits until checktime reaches 0.3, about 3 real seconds into the game-over screen.
        if (checktime >= 0.1f + 0.2f)
        {
            if (Restart.color.a <= 1)
            {
                // The three options fade in at 1 alpha per real second.
                Restart.color += new Color(0, 0, 0, 1 * Time.unscaledDeltaTime);
            }
            if (backdifficult.color.a <= 1)
            {
                backdifficult.color += new Color(0, 0, 0, 1 * Time.unscaledDeltaTime);
            }

            if (exitgame.color.a <= 1)
            {
                exitgame.color += new Color(0, 0, 0, 1 * Time.unscaledDeltaTime);
            }

            // Menu input starts once Restart is fully visible, about one second later.
            if (Restart.color.a >= 1)
            {
                switch (SelectPlace)
                {
                    case 0:
                        // Any key only reveals the cursors. Because the switch exits after setting
                        // 1, a Return pressed on that frame does not select Restart.
                        if (Input.anyKeyDown)
                        {
                            SelectPlace = 1;
                            Carsor_l.gameObject.SetActive(true);
                            Carsor_r.gameObject.SetActive(true);
                        }
                        break;
                    case 1:
                        // Only Return confirms here; the joystick button used in the pause menu
                        // does nothing.
                        if (Input.GetKeyDown(KeyCode.Return))
                        {
                            Time.timeScale = 1;
                            SceneManager.LoadScene("Restartcssion");
                        }

                        // The cursors frame the text 190 units to each side; the other items use
                        // 120 and 110.
                        Carsor_l.rectTransform.anchoredPosition = new Vector2(Restart.rectTransform.anchoredPosition.x - 190, Restart.rectTransform.anchoredPosition.y);
                        Carsor_r.rectTransform.anchoredPosition = new Vector2(Restart.rectTransform.anchoredPosition.x + 190, Restart.rectTransform.anchoredPosition.y);
                        if (Input.GetKeyDown(KeyCode.DownArrow))
                        {
                            SelectPlace += 1;
                        }
                        break;
                    case 2:
                        if (Input.GetKeyDown(KeyCode.Return))
                        {
                            Time.timeScale = 1;
                            SceneManager.LoadScene("Difficuluty");
                        }
                        Carsor_l.rectTransform.anchoredPosition = new Vector2(backdifficult.rectTransform.anchoredPosition.x - 120, backdifficult.rectTransform.anchoredPosition.y);
                        Carsor_r.rectTransform.anchoredPosition = new Vector2(backdifficult.rectTransform.anchoredPosition.x + 120, backdifficult.rectTransform.anchoredPosition.y);
                        if (Input.GetKeyDown(KeyCode.DownArrow))
                        {
                            SelectPlace += 1;
                        }
                        else if (Input.GetKeyDown(KeyCode.UpArrow))
                        {
                            SelectPlace -= 1;
                        }
                        break;
                    case 3:
                        if (Input.GetKeyDown(KeyCode.Return))
                        {
                            Time.timeScale = 1;
                            SceneManager.LoadScene("title");
                        }

            
                        Carsor_l.rectTransform.anchoredPosition = new Vector2(exitgame.rectTransform.anchoredPosition.x - 110, exitgame.rectTransform.anchoredPosition.y);
                        Carsor_r.rectTransform.anchoredPosition = new Vector2(exitgame.rectTransform.anchoredPosition.x + 110, exitgame.rectTransform.anchoredPosition.y);
                        if (Input.GetKeyDown(KeyCode.UpArrow))
                        {
                            SelectPlace -= 1;
                        }
                        break;
                }

            }
        }
    }

    //GameOver Score
    void GameOverScore()
    {

    }

    /// <summary>
    /// Returns the fill, not HP points: 0.25 is full and 0.125 is 75 HP.
    /// </summary>
    public float HP()
    {
        return HpBar.fillAmount;
    }

    /// <summary>
    /// At or below half HP (fill 0.125), green scales with (fill * 1200 - 50) * 250/150 / 255. Fill
    /// 0.125 gives 0.65, fill 1/24 (25 HP) gives 0, and lower fills give negative values. Above
    /// half it returns 250/255.
    /// </summary>
    float HPgColor()
    {
        float gColor;
        gColor = 250;

        if (HpBar.fillAmount <= ((MaxHp / 2) / 600))
        {
            float rate = gColor / MaxHp;
            float half = HpBar.fillAmount * 1200 - 50;
            float color = rate * half;

            gColor = color / 255;
        }
        else
        {
            return gColor / 255;
        }

        return gColor;
    }
    /// <summary>
    /// At or above half HP, red is (250 - (fill * 1200 + 50) * 250/150) / 255. Fill 0.125 gives
    /// about -0.33 and 0.25 about -1.31. Below half it returns 250/255.
    /// </summary>
    float HPrColor()
    {
        float rColor;
        rColor = 250;

        if (HpBar.fillAmount >= ((MaxHp / 2) / 600))
        {
            float rate = rColor / MaxHp;
            float half = HpBar.fillAmount * 1200 + 50;
            float color = rate * half;

            rColor = 250 / 255f - color / 255;
        }
        else
        {
            return rColor / 255;
        }

        return rColor;
    }

    /// <summary>
    /// Fades the HUD images while the player is at x &gt; 4 and y &lt; 0.5, and restores them
    /// elsewhere. The step is 3/255 alpha per frame, not per second, so a full fade takes about 85
    /// frames.
    /// </summary>
    void ColorController()
    {
        float speed = 1f;

        float aColorMin = 0;
        float aColor1 = 1;

        if (player.transform.position.x > 4
            && player.transform.position.y < 0.5f)
        {
            // The fade-out stops on Bombback's alpha and the fade-in on HPCircle's, so all five
            // images move together.
            if (Bombback.color.a > aColorMin)
            {
                HPCircle.color = HPCircle.color - new Color(0, 0, 0, 3f * speed / 255f);
                Bombback.color = Bombback.color - new Color(0, 0, 0, 3f * speed / 255f);
                NewBomb.color = NewBomb.color - new Color(0, 0, 0, 3f * speed / 255f);
                HpBar.color = HpBar.color - new Color(0, 0, 0, 3f * speed / 255f);
                HPA.color = HPA.color - new Color(0, 0, 0, 3f * speed / 255f);
            }
        }
        else
        {
            if (HPCircle.color.a < aColor1)
            {
                HPCircle.color = HPCircle.color + new Color(0, 0, 0, 3f * speed / 255f);
                Bombback.color = Bombback.color + new Color(0, 0, 0, 3f * speed / 255f);
                NewBomb.color = NewBomb.color + new Color(0, 0, 0, 3f * speed / 255f);
                HpBar.color = HpBar.color + new Color(0, 0, 0, 3f * speed / 255f);
                HPA.color = HPA.color + new Color(0, 0, 0, 3f * speed / 255f);
            }
        }

    }

    //bomb cool time
    IEnumerator BombAnimation()
    {
        float count = 0;
        // 300 steps of 0.02 scaled seconds refill NewBomb from 0 to 1 in at least 6 s, and the
        // refill stalls while paused.
        for (int i = 0; i < 300; i++)
        {
            count += 1f / 300f;

            NewBomb.fillAmount = count;
            yield return new WaitForSeconds(0.02f);
        }
        bombshot = false;
    }

    /// <summary>
    /// Flare contact drains 0.01 HP from both bars per physics step, but stops once the fill is at
    /// or below 10 HP.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        //flare hit
        if (other.tag == "Flare" && HpBar.fillAmount > heart1 * 10)
        {
            HpBar.fillAmount -= heart1 * 0.01f;
            HPA.fillAmount -= heart1 * 0.01f;
        }
    }

    void OnParticleCollision(GameObject other)
    {
        Debug.Log("Hit");
        // Particle bullet hits skip the invulnerability window they would start. With numdiff 1,
        // one hit costs 25/30 ≈ 0.83 HP.
        if (!Isdamaging && (other.tag == "bullet") == true)
        {
            HpBar.fillAmount -= heart1 * 25 * difficult_UI.numdiff / 30f;
        }
    }

    /// <summary>
    /// Damage in HP scales with difficult_UI.numdiff. At numdiff 2 a wall costs 6, an enemy 5, a
    /// TargetMisile about 8.3 and a bullet about 3.3. Each of these starts Damagelag.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("nHit");
        if (!Isdamaging)
        {
            if (other.tag == "wall")
            {
                HpBar.fillAmount -= heart1 * 30 * difficult_UI.numdiff / 10f;

                StartCoroutine("Damagelag");
            }
            if (other.tag == "enemy")
            {
                HpBar.fillAmount -= heart1 * 20 * difficult_UI.numdiff / 8f;

                StartCoroutine("Damagelag");
            }

            if (other.tag == "TargetMisile")
            {
                HpBar.fillAmount -= heart1 * 25 * difficult_UI.numdiff / 6f;

                StartCoroutine("Damagelag");
            }

            if (other.tag == "bullet")
            {
                HpBar.fillAmount -= heart1 * 25 * difficult_UI.numdiff / 15f;
                StartCoroutine("Damagelag");
                
            }

            // Runs on any trigger entry while not invulnerable, even when none of the tags above
            // matched.
            if(slipdamaging == false)
                HPA.fillAmount -= heart1 * 0.5f;
        }
    }

    //hit damage delay
    IEnumerator Damagelag()
    {
        // Blocks trigger and particle damage for 1.2 scaled seconds, so the timer pauses with the
        // game.
        Isdamaging = true;

        yield return new WaitForSeconds(1.2f);

        Isdamaging =false;
    }

    IEnumerator kakunin()
    {
        // Scaled wait, so it runs out before timeScale is frozen.
        yield return new WaitForSeconds(3.5f);

        gameOverShown = true;
    }

    IEnumerator decHP()
    {
        yield return new WaitForSeconds(0.8f);

        // After 0.8 s, lowers HPA by 0.5 HP per frame until it is no longer above HpBar.
        while (HpBar.fillAmount < HPA.fillAmount)
        {
            HPA.fillAmount -= heart1 * 0.5f;
            yield return null;
        }
    }
}
