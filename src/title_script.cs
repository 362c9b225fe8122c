/*
 * Runs the title menu: an optional intro plays on first load, six menu labels slide into place,
 * and the player picks one to load a scene or quit. Start either launches the intro coroutine or,
 * on later loads, places the labels around the remembered selection. Update moves through three
 * stages: the intro slide-in while Start_check and before_start are both true, then Return or
 * joystick confirmation, then up/down navigation that shifts all six labels by one spacing. Every
 * frame color_x recomputes each label's x position, alpha and scale from its y position. The
 * labels therefore only move vertically, and the curved look comes from color_x. Lag_Time and the
 * Move_check flag stop a new input from arriving until the previous shift has finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class title_script : MonoBehaviour //타이틀 - 조작
{
    /// <summary>
    /// Static, so it persists across scene loads. It starts true, Start sets it false, and the
    /// intro therefore plays only on the first title load in a run.
    /// </summary>
    public static bool Alreadystart = true;
    [SerializeField]
    private MusicPlayer Speaker;
    /// <summary>
    /// Static input mode read every frame: 1 uses Return and the arrow keys, and 2 uses
    /// JoystickButton2 and the "Vertical" axis. No other value enables confirmation or navigation.
    /// </summary>
    public static int keytype = 1;
    public GameObject Parent;
    /// <summary>
    /// While true, menu input is ignored. When it is true together with before_start, Update plays
    /// the slide-in.
    /// </summary>
    public bool Start_check; //인트로 스타트
    /// <summary>
    /// Set for 0.2 s by Lag_Time. It blocks both confirmation and navigation so that a single press
    /// cannot act twice.
    /// </summary>
    private bool select_lag; //선택 지연
    /// <summary>
    /// Set for 0.3 s by Move_Lag. While true it blocks confirmation only.
    /// </summary>
    private bool Movelag; //무빙 지연
    /// <summary>
    /// True while a navigation shift is in progress. Update clears it once the labels have moved
    /// exactly -x units.
    /// </summary>
    private bool Move_check; //움직임 체크
    /// <summary>
    /// Holds back the slide-in until Start_Introduction finishes. Start_check alone is already true
    /// during the intro.
    /// </summary>
    private bool before_start = false;
    public bool check = false;
    /// <summary>
    /// Index of the selected label, from 1 (game_start) to 6 (exit). It is static, so returning to
    /// this scene restores the last choice through the layout in Start's else branch.
    /// </summary>
    private static int select_place = 1;
    /// <summary>
    /// Exit label's y when a shift begins. Update measures the distance travelled against this
    /// value to stop after one spacing.
    /// </summary>
    private float Move_start_y;
    int point_a = 1;
    int Move_direction = 0;
    /// <summary>
    /// RGB copied from the exit label in Start and reused for every label, so all six share exit's
    /// tint.
    /// </summary>
    private float origin_color_r;
    private float origin_color_g;
    private float origin_color_b;



    /// <summary>
    /// Changes in step with select_place on every navigation input.
    /// </summary>
    public int test_place =1;
    /// <summary>
    /// Scale given to each label before the intro slide-in.
    /// </summary>
    public float pond = 0.25f;
    /// <summary>
    /// Slide-in speed in units per second, scaled by the phase factors in Update.
    /// </summary>
    float vec_text = 500f;
    /// <summary>
    /// Starting x of the labels and the base x of color_x's upper curve.
    /// </summary>
    int point=525;
    /// <summary>
    /// Baseline y that all layout thresholds are offset from.
    /// </summary>
    int point_y = 100;
    int apoint = 30;
    int move = 10;
    float r = 478f;
    /// <summary>
    /// Vertical spacing between labels; negative, so the list runs downward. It is public, so an
    /// Inspector value replaces -63. color_x hard-codes 126 and 252 (equal to -2x and -4x at the
    /// default), so changing x alone moves the layout away from those fade and scale curves.
    /// </summary>
    public int x = -63;
    public int xx=84;



    public Image Intro_background;
    public Image Intro_White;
    public Text game_start, gellery, option, tutorial, endless, exit, Intro;
    public Image back;
    /// <summary>
    /// Either sets up the first-load intro or restores the menu directly. Both paths leave the
    /// labels where Update and color_x take over.
    /// </summary>
    void Start()
    {
        // Must run before anything recolours exit, because color_x overwrites exit.color every
        // frame.
        origin_color_r = exit.color.r;
        origin_color_g = exit.color.g;
        origin_color_b = exit.color.b;
        // Resets game speed in case the previous scene left it paused or scaled.
        Time.timeScale = 1.0f;
        point_a = 1;
        game_start.text = "Start";
        gellery.text = "Gellery";
        option.text = "Option";
        tutorial.text = "Training";
        endless.text = "Endless Mode";
        exit.text = "Exit";
        // The text contains rich-text color tags on three letters; Start_Introduction later swaps
        // these tags to make those letters flicker.
        Intro.text = "<color=#32323200>P</color>resented by <color=#32323200>P</color>ROJECT_<color=#32323200>M</color>ERIDIANWORKS";
        // Subtracts 1 from alpha, so an opaque Intro text starts fully transparent and the
        // coroutine can fade it in.
        Intro.color -= new Color(0, 0, 0, 1);
        // First load of this run: play the intro.
        if(Alreadystart == true)
        {
            // Started by name, so the string must match the method name exactly. The coroutine's
            // first step waits a frame, so the positioning below takes effect before any fading
            // begins.
            StartCoroutine("Start_Introduction");
            // All six labels start stacked at (525, 100). There color_x gives them alpha 0: exit,
            // gellery and game_start fall in the else branch, and endless, tutorial and option get
            // |100-100|/126 = 0. They stay hidden until they slide down.
            game_start.rectTransform.anchoredPosition3D = new Vector3(point, point_y, 0);
            game_start.transform.localScale = new Vector3(pond, pond, 0);
            gellery.rectTransform.anchoredPosition3D = new Vector3(point, point_y, 0);
            gellery.transform.localScale = new Vector3(pond, pond, 0);
            option.rectTransform.anchoredPosition3D = new Vector3(point, point_y, 0);
            option.transform.localScale = new Vector3(pond, pond, 0);
            tutorial.rectTransform.anchoredPosition3D = new Vector3(point, point_y, 0);
            tutorial.transform.localScale = new Vector3(pond, pond, 0);
            endless.rectTransform.anchoredPosition3D = new Vector3(point, point_y, 0);
            endless.transform.localScale = new Vector3(pond, pond, 0);
            exit.rectTransform.anchoredPosition3D = new Vector3(point, point_y, 0);
            exit.transform.localScale = new Vector3(pond, pond, 0);
            Alreadystart = false;
            // Blocks input during the intro; the slide waits until the coroutine also sets
            // before_start.
            Start_check = true;
            before_start = false;
            }
        else
        {
            // Later loads skip the intro. Object.Destroy on these UI components removes the
            // components, not their GameObjects.
            Object.Destroy(Intro);
            Object.Destroy(Intro_background);
            Start_check = false;
            // Label k (1 = game_start … 6 = exit) goes to y = x*(k - select_place + 4) + 130. With
            // x = -63 and select_place = 3, option (k = 3) lands at -252+130 = -122, near the y =
            // -126 focus point where color_x scales to 1. Labels above and below sit 63 units
            // apart.
            game_start.rectTransform.anchoredPosition = new Vector2(0f, (x * (-select_place + 5)) + point_y +30);
            gellery.rectTransform.anchoredPosition = new Vector2(0f, (x * (-select_place + 6)) + point_y +30);
            option.rectTransform.anchoredPosition = new Vector2(0f, (x * (-select_place + 7)) + point_y +30);
            tutorial.rectTransform.anchoredPosition = new Vector2(0f, (x * (-select_place + 8)) + point_y +30);
            endless.rectTransform.anchoredPosition = new Vector2(0f, (x * (-select_place + 9)) + point_y +30);
            exit.rectTransform.anchoredPosition = new Vector2(0f, (x * (-select_place + 10)) + point_y +30);
            // Applied immediately so x position, alpha and scale are correct on the first rendered
            // frame.
            color_x();
        }
    }
    void Update()
    {
        // Holding K, Z, H and R together loads the "Boss" scene, in any state.
        if (Input.GetKey(KeyCode.K) && Input.GetKey(KeyCode.Z) && Input.GetKey(KeyCode.H) && Input.GetKey(KeyCode.R))
        {
            SceneManager.LoadScene("Boss");
        }
        // Intro slide-in. Exit's y decides the phase for all six labels, so exit must keep leading
        // the others down.
        if (Start_check == true && before_start == true)
        {
            // Phase 1 (exit y at or above -278 with the defaults): exit falls at 500 units/s. Each
            // other label starts falling once exit passes another 63 units (endless at 37,
            // tutorial at -26, option at -89, gellery at -152, game_start at -215), which spreads
            // them out roughly one spacing apart.
            if (exit.rectTransform.anchoredPosition3D.y >= x * 6 + point_y)
            {
                exit.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * vec_text);
                if (exit.rectTransform.anchoredPosition3D.y <= x + point_y)
                    endless.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * vec_text);
                if (exit.rectTransform.anchoredPosition3D.y <= x * 2 + point_y)
                    tutorial.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * vec_text);
                if (exit.rectTransform.anchoredPosition3D.y <= x * 3 + point_y)
                    option.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * vec_text);
                if (exit.rectTransform.anchoredPosition3D.y <= x * 4 + point_y)
                    gellery.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * vec_text);
                if (exit.rectTransform.anchoredPosition3D.y <= x * 5 + point_y)
                    game_start.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * vec_text);
            }
            else if (exit.rectTransform.anchoredPosition3D.y < x * 6 + point_y && exit.rectTransform.anchoredPosition3D.y >= x * 7 + point_y)
            {
                // Phase 2 (exit between -278 and -341): all labels fall together at 70% speed,
                // keeping their gaps.
                exit.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.7f * vec_text);
                endless.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.7f * vec_text);
                tutorial.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.7f * vec_text);
                option.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.7f * vec_text);
                gellery.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.7f * vec_text);
                game_start.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.7f * vec_text);
            }
            else if (exit.rectTransform.anchoredPosition3D.y < x * 7 + point_y && exit.rectTransform.anchoredPosition3D.y >= x * 8 + point_y)
            {
                // Phase 3 (exit between -341 and -404): labels higher in the list slow more (exit
                // and endless 0.4, down to game_start at 0.2), so the gaps between them shrink
                // while they decelerate.
                exit.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.4f * vec_text);
                endless.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.4f * vec_text);
                tutorial.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.35f * vec_text);
                option.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.3f * vec_text);
                gellery.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.25f * vec_text);
                game_start.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.2f * vec_text);
            }
            else if (exit.rectTransform.anchoredPosition3D.y < x * 8 + point_y && exit.rectTransform.anchoredPosition3D.y >= x * 9 + point_y)
            {
                // Phase 4 (exit between -404 and -467): every label creeps down at 10% speed.
                exit.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.1f * vec_text);
                endless.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.1f * vec_text);
                tutorial.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.1f * vec_text);
                option.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.1f * vec_text);
                gellery.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.1f * vec_text);
                game_start.rectTransform.anchoredPosition3D -= new Vector3(0f, Time.deltaTime * 0.1f * vec_text);
            }
            else if (exit.rectTransform.anchoredPosition3D.y < x * 9 + point_y)
            {
                // Exit is below -467: the slide ends. The 0.2 s input lag keeps a key held through
                // the intro from acting at once, and clearing Start_check hands control to the
                // menu input below.
                StartCoroutine("Lag_Time");
                Start_check = false;
            }
        }
        // Confirmation. It runs before navigation in the same frame, so Return acts on the
        // selection as it stood at the start of this frame.
        if (Start_check == false)
        {
            // Both lag flags must be clear, so confirmation is ignored for 0.2 s after any
            // navigation input.
            if (select_lag == false && Movelag == false)
            {
                // Keyboard mode: Return picks the label at select_place.
                if (keytype == 1)
                {
                    switch (select_place)
                    {
                        case 1:
                            if (Input.GetKeyDown(KeyCode.Return))
                            {
                                // Sets the static mode number read by other scenes before the
                                // scene is loaded: 2 here, 1 for tutorial, 0 for Endless. The
                                // gallery and option entries leave it unchanged.
                                PlayerUI.GameModeNumber = 2;
                                SceneManager.LoadScene("Difficuluty");
                            }
                            break;
                        case 2:
                            if (Input.GetKeyDown(KeyCode.Return))
                                SceneManager.LoadScene("gallery");
                            break;
                        case 3:
                            if (Input.GetKeyDown(KeyCode.Return))
                                SceneManager.LoadScene("option");
                            break;
                        case 4:
                            if (Input.GetKeyDown(KeyCode.Return))
                            {
                                PlayerUI.GameModeNumber = 1;
                                SceneManager.LoadScene("tutorial");
                            }
                            break;
                        case 5:
                            if (Input.GetKeyDown(KeyCode.Return))
                            {
                                PlayerUI.GameModeNumber = 0;
                                SceneManager.LoadScene("Endless");
                            }
                            break;
                        case 6:
                            // Application.Quit has no effect inside the Unity editor, only in a
                            // built player.
                            if (Input.GetKeyDown(KeyCode.Return))
                                Application.Quit();
                            break;
                    }
                }
                else if (keytype == 2)
                {
                    // Joystick mode mirrors the keyboard table, with JoystickButton2 as the
                    // confirm button.
                    switch (select_place)
                    {
                        case 1:
                            if (Input.GetKeyDown(KeyCode.JoystickButton2))
                            {
                                PlayerUI.GameModeNumber = 2;
                                SceneManager.LoadScene("Difficuluty");
                            }
                            break;
                        case 2:
                            if (Input.GetKeyDown(KeyCode.JoystickButton2))
                                SceneManager.LoadScene("gallery");
                            break;
                        case 3:
                            if (Input.GetKeyDown(KeyCode.JoystickButton2))
                                SceneManager.LoadScene("option");
                            break;
                        case 4:
                            if (Input.GetKeyDown(KeyCode.JoystickButton2))
                            {
                                PlayerUI.GameModeNumber = 1;
                                SceneManager.LoadScene("tutorial");
                            }
                            break;
                        case 5:
                            if (Input.GetKeyDown(KeyCode.JoystickButton2))
                            {
                                PlayerUI.GameModeNumber = 0;
                                SceneManager.LoadScene("Endless");
                            }
                            break;
                        case 6:
                            if (Input.GetKeyDown(KeyCode.JoystickButton2))
                                Application.Quit();
                            break;
                    }
                }
            }
        }

        // Navigation. A new move is accepted only when no shift is running (Move_check) and the
        // 0.2 s lag has expired.
        if (keytype ==1)
        { 
            if (Start_check == false && Move_check == false && select_lag == false)
            {
                switch (select_place)
                {
                    // First entry: only Down is accepted, so select_place cannot drop below 1.
                    case 1:
                        if (Input.GetKeyDown(KeyCode.DownArrow))
                        {
                            // Each move starts the lag, records exit's y as the reference for the
                            // 63-unit shift, and sets the direction. Direction 1 raises every
                            // label one spacing, so the next label down takes the focused slot.
                            StartCoroutine("Lag_Time");
                            Move_check = true;
                            Move_direction = 1;
                            Move_start_y = exit.rectTransform.anchoredPosition.y;
                            // select_place and test_place always change together here.
                            select_place++;
                            test_place++;
                        }
                        break;
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        if (Input.GetKeyDown(KeyCode.UpArrow))
                        {
                            StartCoroutine("Lag_Time");
                            Move_check = true;
                            Move_direction = -1;
                            Move_start_y = exit.rectTransform.anchoredPosition.y;
                            select_place--;
                            test_place--;
                        }
                        else if (Input.GetKeyDown(KeyCode.DownArrow))
                        {
                            StartCoroutine("Lag_Time");
                            Move_check = true;
                            Move_direction = 1;
                            Move_start_y = exit.rectTransform.anchoredPosition.y;
                            select_place++;
                            test_place++;
                        }
                        break;
                    // Last entry: only Up is accepted, so select_place cannot exceed 6.
                    case 6:
                        if (Input.GetKeyDown(KeyCode.UpArrow))
                        {
                            StartCoroutine("Lag_Time");
                            Move_check = true;
                            Move_direction = -1;
                            Move_start_y = exit.rectTransform.anchoredPosition.y;
                            select_place--;
                            test_place--;
                        }
                        break;
                }
            }
        }
        else if (keytype == 2)
        {
            // Joystick mode uses the continuous "Vertical" axis instead of key-down events. A held
            // stick therefore repeats one step each time the previous shift and the 0.2 s lag have
            // both finished.
            if (Start_check == false && Move_check == false && select_lag == false)
            {
                switch (select_place)
                {
                    case 1:
                        // A positive axis advances to the next label, matching the Down arrow in
                        // keyboard mode.
                        if (Input.GetAxis("Vertical") > 0)
                        {
                            StartCoroutine("Lag_Time");
                            Move_check = true;
                            Move_direction = 1;
                            Move_start_y = exit.rectTransform.anchoredPosition.y;
                            select_place++;
                            test_place++;
                        }
                        break;
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        if (Input.GetAxis("Vertical") < 0)
                        {
                            StartCoroutine("Lag_Time");
                            Move_check = true;
                            Move_direction = -1;
                            Move_start_y = exit.rectTransform.anchoredPosition.y;
                            select_place--;
                            test_place--;
                        }
                        else if (Input.GetAxis("Vertical") > 0)
                        {
                            StartCoroutine("Lag_Time");
                            Move_check = true;
                            Move_direction = 1;
                            Move_start_y = exit.rectTransform.anchoredPosition.y;
                            select_place++;
                            test_place++;
                        }
                        break;
                    case 6:
                        if (Input.GetAxis("Vertical") < 0)
                        {
                            StartCoroutine("Lag_Time");
                            Move_check = true;
                            Move_direction = -1;
                            Move_start_y = exit.rectTransform.anchoredPosition.y;
                            select_place--;
                            test_place--;
                        }
                        break;
                }
            }
        }


        // Runs every frame in every state, including during the intro and slide-in. It uses
        // positions from before this frame's navigation shift, so it shows that shift one frame
        // late.
        color_x();
        if (Move_check == true)
        {
            // Moves at most 600 units/s but never past one spacing (-x = 63) from Move_start_y. At
            // 60 fps the step is 10, so six frames cover 60 units and the seventh is min(10,
            // 63-60) = 3.
            float step = Mathf.Min(600 * Time.deltaTime, -x - Mathf.Abs(Move_start_y - exit.rectTransform.anchoredPosition.y)); //x 간격에서 멈춤
            exit.rectTransform.anchoredPosition3D += new Vector3(0, Move_direction * step, 0f);
            gellery.rectTransform.anchoredPosition3D += new Vector3(0, Move_direction * step, 0f);
            tutorial.rectTransform.anchoredPosition3D += new Vector3(0, Move_direction * step, 0f);
            option.rectTransform.anchoredPosition3D += new Vector3(0, Move_direction * step, 0f);
            game_start.rectTransform.anchoredPosition3D += new Vector3(0, Move_direction * step, 0f);
            endless.rectTransform.anchoredPosition3D += new Vector3(0, Move_direction * step, 0f);
            // A step shorter than a full frame's movement means the target was reached. If the
            // remainder is exactly one frame's step, the next frame's step is 0, which also ends
            // the shift.
            if (step < 600 * Time.deltaTime)
                Move_check = false;
        }
        // Spins the background clockwise at 3 degrees per second, independent of menu state.
        back.transform.Rotate(0, 0, -3f * Time.deltaTime);
    }

    /// <summary>
    /// Opens a 0.2 s window in which select_lag blocks both confirmation and navigation.
    /// Overlapping runs each clear the flag when they finish.
    /// </summary>
    IEnumerator Lag_Time()
    {
        select_lag = true;
        yield return new WaitForSeconds(0.2f);
        select_lag = false;
    }
    /// <summary>
    /// Intro sequence: fade the credit text in, flicker three letters, fade it out, start music,
    /// fade the background, then release the slide-in. Fades are counted in frames, not seconds, so
    /// their duration depends on frame rate.
    /// </summary>
    IEnumerator Start_Introduction()
    {
        yield return null;
        // Sixty frames of +0.01666 alpha raise the text from 0 to about 1.
        for (int i = 0; i < 60; i++)
        {
            Intro.color += new Color(0, 0, 0, 0.01666f);
            yield return null;
        }
        // Each assignment swaps the color tags on the three letters between two sets. The mix of
        // one-frame and timed waits produces an uneven flicker.
        yield return new WaitForSeconds(1.1f);
        Intro.text = "<color=#FF00005F>P</color>resented by <color=#FF00005F>P</color>ROJECT_<color=#FF00005F>M</color>ERIDIANWORKS"; yield return new WaitForSeconds(0.3f);
        Intro.text = "<color=#FF00005F>P</color>resented by <color=#FF00005F>P</color>ROJECT_<color=#FF00005F>M</color>ERIDIANWORKS"; yield return new WaitForSeconds(0.05f);
        
        Intro.text = "<color=#FF0000FF>P</color>resented by <color=#FF0000FF>P</color>ROJECT_<color=#FF0000FF>M</color>ERIDIANWORKS"; yield return null;

        Intro.text = "<color=#32323200>P</color>resented by <color=#32323200>P</color>ROJECT_<color=#32323200>M</color>ERIDIANWORKS"; yield return null;
        Intro.text = "<color=#FF0000FF>P</color>resented by <color=#FF0000FF>P</color>ROJECT_<color=#FF0000FF>M</color>ERIDIANWORKS"; yield return new WaitForSeconds(0.05f);

        Intro.text = "<color=#32323200>P</color>resented by <color=#32323200>P</color>ROJECT_<color=#32323200>M</color>ERIDIANWORKS"; yield return new WaitForSeconds(0.1f);
        
        Intro.text = "<color=#FF0000FF>P</color>resented by <color=#FF0000FF>P</color>ROJECT_<color=#FF0000FF>M</color>ERIDIANWORKS"; yield return null;

        Intro.text = "<color=#32323200>P</color>resented by <color=#32323200>P</color>ROJECT_<color=#32323200>M</color>ERIDIANWORKS"; yield return null;
        Intro.text = "<color=#FF0000FF>P</color>resented by <color=#FF0000FF>P</color>ROJECT_<color=#FF0000FF>M</color>ERIDIANWORKS"; yield return new WaitForSeconds(1.5f);

        Intro.text = "<color=#32323200>P</color>resented by <color=#32323200>P</color>ROJECT_<color=#32323200>M</color>ERIDIANWORKS"; yield return new WaitForSeconds(0.05f);

        Intro.text = "<color=#FF0000FF>P</color>resented by <color=#FF0000FF>P</color>ROJECT_<color=#FF0000FF>M</color>ERIDIANWORKS"; yield return null;

        Intro.text = "<color=#32323200>P</color>resented by <color=#32323200>P</color>ROJECT_<color=#32323200>M</color>ERIDIANWORKS"; yield return new WaitForSeconds(0.1f);
        // Sixty frames of -0.016666 alpha take the text back to about 0.
        for (int i = 0; i < 60; i++)
        {
            
            Intro.color -= new Color(0, 0, 0, 0.016666f);
            yield return null;
        }
        // Music starts only after the credit has faded, before the background fade.
        Speaker.GalleryPlayBGM(0);
        yield return new WaitForSeconds(0.5f);
        // Alpha drops 0.005 per frame, so from alpha 1 the loop runs about 200 frames. It stops
        // only once alpha goes negative.
        while (Intro_background.color.a >= 0)
        {
            Intro_background.color -= new Color(0, 0, 0, 0.005f);
            yield return null;
        }
        // Setting before_start (Start_check is already true) is what lets Update begin the
        // slide-in.
        Start_check = true;
        before_start = true;
        check = true;
    }

    /// <summary>
    /// Sets Movelag for 0.3 s, which holds off confirmation for that time.
    /// </summary>
    IEnumerator Move_Lag()
    {
        Movelag = true;
        yield return new WaitForSeconds(0.3f);
        Movelag = false;
    }
    /// <summary>
    /// Derives each label's x, alpha and scale from its current y, so movement code only ever
    /// changes y. The focus point is y = -126 (x*2 at the default): labels are most opaque and
    /// scaled to 1 around there and fade and shrink away from it.
    /// </summary>
    void color_x()
    {
        // Above y = -126, x = 525 + 0.5*(y-100): at y = 100 this gives 525, and at -126 it gives
        // 412. Below, x = 300 - 0.5*(y-100): at -126 this gives 413 and grows as y falls. Together
        // the two formulas trace a chevron with its tip at the focus.
        if (exit.rectTransform.anchoredPosition.y >= x * 2)
            exit.rectTransform.anchoredPosition = new Vector3(point + 0.5f * (exit.rectTransform.anchoredPosition.y - point_y), exit.rectTransform.anchoredPosition.y, 0);
        else
            exit.rectTransform.anchoredPosition = new Vector3(300 - 0.5f * (exit.rectTransform.anchoredPosition.y - point_y), exit.rectTransform.anchoredPosition.y, 0);

        // Alpha is |y-100|/126 from y = 100 down to -126, so 0 at y = 100 and 1 at y = -26. Below
        // -126 it is (y+252)/126: 1 at -126, 0.5 at -189, 0 at -252. At y = 100 or above, exit is
        // fully transparent.
        if (exit.rectTransform.anchoredPosition.y >= x * 2 && exit.rectTransform.anchoredPosition.y < 100)
            exit.color = new Color(origin_color_r, origin_color_g, origin_color_b, Mathf.Abs(exit.rectTransform.anchoredPosition.y - 100f) / 126f);
        else if (exit.rectTransform.anchoredPosition.y < x * 2)
            exit.color = new Color(origin_color_r, origin_color_g, origin_color_b, (exit.rectTransform.anchoredPosition.y + 252f) / 126f);
        else
            exit.color = new Color(0, 0, 0, 0);


        // Scale rises from 0.5 at y = -63 to 1 at -126, then falls back to 0.5 at -189. Outside
        // -189 to -63 the scale is left as it was, so the 0.25 intro scale survives above.
        if (exit.rectTransform.anchoredPosition.y < x && exit.rectTransform.anchoredPosition.y >= x * 2)
        {
            exit.rectTransform.localScale = new Vector3(exit.rectTransform.anchoredPosition.y / -126f, exit.rectTransform.anchoredPosition.y / -126f, 0);
        }
        else if (exit.rectTransform.anchoredPosition.y < x * 2)
        {
            if (exit.rectTransform.anchoredPosition.y >= x * 3)
            {
                exit.rectTransform.localScale = new Vector3(-(exit.rectTransform.anchoredPosition.y + 252f) / -126f, -(exit.rectTransform.anchoredPosition.y + 252f) / -126f, 0);
            }
        }

        // The same position rule as for exit. Endless, tutorial and option have no y < 100 limit
        // on their upper alpha formula, so above y = 100 their alpha rises again from 0.
        if (endless.rectTransform.anchoredPosition.y >= x * 2)
            endless.rectTransform.anchoredPosition = new Vector3(point + 0.5f * (endless.rectTransform.anchoredPosition.y - point_y), endless.rectTransform.anchoredPosition.y, 0);
        else
            endless.rectTransform.anchoredPosition = new Vector3(300 - 0.5f * (endless.rectTransform.anchoredPosition.y - point_y), endless.rectTransform.anchoredPosition.y, 0);

        if (endless.rectTransform.anchoredPosition.y >= x * 2)
            endless.color = new Color(origin_color_r, origin_color_g, origin_color_b, Mathf.Abs(endless.rectTransform.anchoredPosition.y - 100f) / 126f);
        else
            endless.color = new Color(origin_color_r, origin_color_g, origin_color_b, (endless.rectTransform.anchoredPosition.y + 252f) / 126f);


        if (endless.rectTransform.anchoredPosition.y < x && endless.rectTransform.anchoredPosition.y >= x * 2)
        {
            endless.rectTransform.localScale = new Vector3(endless.rectTransform.anchoredPosition.y / -126f, endless.rectTransform.anchoredPosition.y / -126f, 0);
        }
        else if (endless.rectTransform.anchoredPosition.y < x * 2)
        {
            if (endless.rectTransform.anchoredPosition.y >= x * 3)
            {
                endless.rectTransform.localScale = new Vector3(-(endless.rectTransform.anchoredPosition.y + 252f) / -126f, -(endless.rectTransform.anchoredPosition.y + 252f) / -126f, 0);
            }
        }

        // Same position, alpha and scale rules as endless, applied to the tutorial label.
        if (tutorial.rectTransform.anchoredPosition.y >= x * 2)
            tutorial.rectTransform.anchoredPosition = new Vector3(point + 0.5f * (tutorial.rectTransform.anchoredPosition.y - point_y), tutorial.rectTransform.anchoredPosition.y, 0);
        else
            tutorial.rectTransform.anchoredPosition = new Vector3(300 - 0.5f * (tutorial.rectTransform.anchoredPosition.y - point_y), tutorial.rectTransform.anchoredPosition.y, 0);

        if (tutorial.rectTransform.anchoredPosition.y >= x * 2)
            tutorial.color = new Color(origin_color_r, origin_color_g, origin_color_b, Mathf.Abs(tutorial.rectTransform.anchoredPosition.y - 100f) / 126f);
        else
            tutorial.color = new Color(origin_color_r, origin_color_g, origin_color_b, (tutorial.rectTransform.anchoredPosition.y + 252f) / 126f);


        if (tutorial.rectTransform.anchoredPosition.y < x && tutorial.rectTransform.anchoredPosition.y >= x * 2)
        {
            tutorial.rectTransform.localScale = new Vector3(tutorial.rectTransform.anchoredPosition.y / -126f, tutorial.rectTransform.anchoredPosition.y / -126f, 0);
        }
        else if (tutorial.rectTransform.anchoredPosition.y < x * 2)
        {
            if (tutorial.rectTransform.anchoredPosition.y >= x * 3)
            {
                tutorial.rectTransform.localScale = new Vector3(-(tutorial.rectTransform.anchoredPosition.y + 252f) / -126f, -(tutorial.rectTransform.anchoredPosition.y + 252f) / -126f, 0);
            }
        }

        // Same position, alpha and scale rules as endless, applied to the option label.
        if (option.rectTransform.anchoredPosition.y >= x * 2)
            option.rectTransform.anchoredPosition = new Vector3(point + 0.5f * (option.rectTransform.anchoredPosition.y - point_y), option.rectTransform.anchoredPosition.y, 0);
        else
            option.rectTransform.anchoredPosition = new Vector3(300 - 0.5f * (option.rectTransform.anchoredPosition.y - point_y), option.rectTransform.anchoredPosition.y, 0);

        if (option.rectTransform.anchoredPosition.y >= x * 2)
            option.color = new Color(origin_color_r, origin_color_g, origin_color_b, Mathf.Abs(option.rectTransform.anchoredPosition.y - 100f) / 126f);
        else
            option.color = new Color(origin_color_r, origin_color_g, origin_color_b, (option.rectTransform.anchoredPosition.y + 252f) / 126f);


        if (option.rectTransform.anchoredPosition.y < x && option.rectTransform.anchoredPosition.y >= x * 2)
        {
            option.rectTransform.localScale = new Vector3(option.rectTransform.anchoredPosition.y / -126f, option.rectTransform.anchoredPosition.y / -126f, 0);
        }
        else if (option.rectTransform.anchoredPosition.y < x * 2)
        {
            if (option.rectTransform.anchoredPosition.y >= x * 3)
            {
                option.rectTransform.localScale = new Vector3(-(option.rectTransform.anchoredPosition.y + 252f) / -126f, -(option.rectTransform.anchoredPosition.y + 252f) / -126f, 0);
            }
        }

        if (gellery.rectTransform.anchoredPosition.y >= x * 2)
            gellery.rectTransform.anchoredPosition = new Vector3(point + 0.5f * (gellery.rectTransform.anchoredPosition.y - point_y), gellery.rectTransform.anchoredPosition.y, 0);
        else
            gellery.rectTransform.anchoredPosition = new Vector3(300 - 0.5f * (gellery.rectTransform.anchoredPosition.y - point_y), gellery.rectTransform.anchoredPosition.y, 0);

        // Like exit, gellery is forced fully transparent at y = 100 or above.
        if (gellery.rectTransform.anchoredPosition.y >= x * 2 && gellery.rectTransform.anchoredPosition.y < 100)
            gellery.color = new Color(origin_color_r, origin_color_g, origin_color_b, Mathf.Abs(gellery.rectTransform.anchoredPosition.y - 100f) / 126f);
        else if (gellery.rectTransform.anchoredPosition.y < x * 2)
            gellery.color = new Color(origin_color_r, origin_color_g, origin_color_b, (gellery.rectTransform.anchoredPosition.y + 252f) / 126f);
        else
            gellery.color = new Color(0, 0, 0, 0);


        if (gellery.rectTransform.anchoredPosition.y < x && gellery.rectTransform.anchoredPosition.y >= x * 2)
        {
            gellery.rectTransform.localScale = new Vector3(gellery.rectTransform.anchoredPosition.y / -126f, gellery.rectTransform.anchoredPosition.y / -126f, 0);
        }
        else if (gellery.rectTransform.anchoredPosition.y < x * 2)
        {
            if (gellery.rectTransform.anchoredPosition.y >= x * 3)
            {
                gellery.rectTransform.localScale = new Vector3(-(gellery.rectTransform.anchoredPosition.y + 252f) / -126f, -(gellery.rectTransform.anchoredPosition.y + 252f) / -126f, 0);
            }
        }

        // Same rules as gellery, applied to the game_start label, including full transparency at y
        // = 100 or above.
        if (game_start.rectTransform.anchoredPosition.y >= x * 2)
            game_start.rectTransform.anchoredPosition = new Vector3(point + 0.5f * (game_start.rectTransform.anchoredPosition.y - point_y), game_start.rectTransform.anchoredPosition.y, 0);
        else
            game_start.rectTransform.anchoredPosition = new Vector3(300 - 0.5f * (game_start.rectTransform.anchoredPosition.y - point_y), game_start.rectTransform.anchoredPosition.y, 0);

        if (game_start.rectTransform.anchoredPosition.y >= x * 2 && game_start.rectTransform.anchoredPosition.y < 100)
            game_start.color = new Color(origin_color_r, origin_color_g, origin_color_b, Mathf.Abs(game_start.rectTransform.anchoredPosition.y - 100f) / 126f);
        else if (game_start.rectTransform.anchoredPosition.y < x * 2)
            game_start.color = new Color(origin_color_r, origin_color_g, origin_color_b, (game_start.rectTransform.anchoredPosition.y + 252f) / 126f);
        else
            game_start.color = new Color(0, 0, 0, 0);


        if (game_start.rectTransform.anchoredPosition.y < x && game_start.rectTransform.anchoredPosition.y >= x * 2)
        {
            game_start.rectTransform.localScale = new Vector3(game_start.rectTransform.anchoredPosition.y / -126f, game_start.rectTransform.anchoredPosition.y / -126f, 0);
        }
        else if (game_start.rectTransform.anchoredPosition.y < x * 2)
        {
            if (game_start.rectTransform.anchoredPosition.y >= x * 3)
            {
                game_start.rectTransform.localScale = new Vector3(-(game_start.rectTransform.anchoredPosition.y + 252f) / -126f, -(game_start.rectTransform.anchoredPosition.y + 252f) / -126f, 0);
            }
        }
    } //눈속임
}
