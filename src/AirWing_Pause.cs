/*
 * Runs a pause menu that opens and closes with animation. Escape or joystick button 13 flips the
 * static playnow between 1 (playing) and -1 (paused), and starts either the Textaction open
 * coroutine or the Pausekaijo close coroutine. Textaction widens the PauseMenu image, then makes
 * it taller, fades the texts in one after another, and only then stops game time. Pausekaijo
 * restores game time first and then shrinks the panel. Every frame, Update also slides the cursor
 * in or out according to the state and, while paused, moves the selection between two entries.
 * PauseLag holds the pauselag flag for a fixed real-time span, so neither toggling nor selection
 * works in the middle of an animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AirWing_Pause : MonoBehaviour
{
    /// <summary>
    /// True while a PauseLag coroutine runs; Update ignores the pause key and selection input until
    /// it clears.
    /// </summary>
    bool pauselag = false;

    public Image PauseMenu;             //ポーズの後ろ
    public GameObject BlackOutImage;    //画面黒くする

    public Canvas e;    //ポーズ位置じが特殊なので1回画面にする

    public Text[] pausetext;     //ポーズ画面の文字 配列で持つ
    public Text pausecarsor_1;          //ポーズのカーソル
    public Text GameBackText;           //ポーズのゲームに戻る
    public Text ExitText;               //ポーズのゲームを終了

    /// <summary>
    /// 1 puts the cursor on GameBackText and 2 on ExitText; Update only steps between these two
    /// values.
    /// </summary>
    int pauseselect = 1;        //どこで選択してるか
    /// <summary>
    /// Starts at 1 and is only ever multiplied by -1, so it is always 1 or -1. Being static, one
    /// value is shared by every instance.
    /// </summary>
    public static int playnow = 1;         //ポーズが開いてるかどうか

    // Use this for initialization
    void Start()
    {
        BlackOutImage.SetActive(false);
        foreach (Text a in pausetext)
            a.color = new Color(0f, 0f, 0f, 0f);
        
        // The panel starts collapsed to zero width and height, and Textaction grows it from here;
        // z stays 1.
        PauseMenu.transform.localScale = new Vector3(0, 0, 1);
        // Parks the cursor at anchored x -1000, the point Update slides it back to when unpaused,
        // so it starts out hidden.
        pausecarsor_1.rectTransform.anchoredPosition = new Vector3(-1000, pausecarsor_1.rectTransform.anchoredPosition.y + 3, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (!pauselag)
        {
            if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.JoystickButton13))
            {
                float t = 0;
                // Flipping the sign toggles the state: 1 becomes -1 and opens the menu, and -1
                // becomes 1 and closes it.
                playnow *= -1;
                switch (playnow)
                {
                    case 1:
                        t = 2;
                        foreach (Text a in pausetext)
                        {
                            // Subtracting full alpha hides the texts at once instead of fading
                            // them out.
                            a.color -= new Color(0f, 0f, 0f, 1f);
                        }
                        StartCoroutine("Pausekaijo");
                        StartCoroutine("PauseLag", t);
                        break;
                    case -1:
                        t = 2.4f; //開く最初はカーソルが追いついてないので、終わるまで+0.4 
                        // The dark overlay appears before the panel starts growing; Pausekaijo
                        // hides it again only after the panel has fully shrunk.
                        BlackOutImage.SetActive(true);
                        StartCoroutine("Textaction");
                        StartCoroutine("PauseLag", t);
                        break;
                }
            }
        }

        // Runs every frame, not only on the toggle frame. Time.deltaTime follows Time.timeScale,
        // so once Textaction sets it to 0 these slides and fades stand still; the cursor moves
        // only while the panel is opening, or after Pausekaijo restores time.
        switch (playnow)
        {
            case 1:
                float movecursorL = 0;
                float fadeOut = 0;
                // The cursor moves left by 1000 world units per second of game time until its
                // anchored x passes -1000. At 60 frames per second that is about 16.7 units a
                // frame, while alpha falls by 0.1 per second.
                if (pausecarsor_1.rectTransform.anchoredPosition.x > -1000)
                {
                    movecursorL += Time.deltaTime * 1000;
                    fadeOut += Time.deltaTime * 0.1f;
                    pausecarsor_1.rectTransform.transform.position -= new Vector3(movecursorL, 0, 0);
                    if (pausecarsor_1.color.a > 0)
                    {
                        pausecarsor_1.color -= new Color(0, 0, 0, fadeOut);
                    }
                }
                break;
            case -1:
                float movecursorR = 0;
                float fadeIn = 0;
                // Slides right until the cursor's anchored x reaches the negated anchored x of
                // GameBackText, raising alpha by 0.1 per second while it moves.
                if (pausecarsor_1.rectTransform.anchoredPosition.x < -GameBackText.rectTransform.anchoredPosition.x)
                {
                    movecursorR += Time.deltaTime * 1000;
                    fadeIn += Time.deltaTime * 0.1f;
                    pausecarsor_1.rectTransform.transform.position += new Vector3(movecursorR, 0, 0);

                    if (pausecarsor_1.color.a < 1)
                        pausecarsor_1.color += new Color(0, 0, 0, fadeIn);
                }

                if (!pauselag)
                {
                    // A keytype of 1 reads single presses of the arrow keys; any other value reads
                    // the Vertical axis every frame. Holding a direction still moves only one
                    // step, because each case only goes one way.
                    switch (title_script.keytype)
                    {
                        case 1:
                            switch (pauseselect)
                            {
                                case 1:
                                    if (Input.GetKeyDown(KeyCode.DownArrow))
                                    {
                                        pauseselect++;
                                        // The cursor jumps straight to 100 units left of the
                                        // chosen text, with no slide.
                                        pausecarsor_1.rectTransform.anchoredPosition = ExitText.rectTransform.anchoredPosition - new Vector2(100, 0);
                                    }
                                    break;
                                case 2:
                                    if (Input.GetKeyDown(KeyCode.UpArrow))
                                    {
                                        pauseselect--;
                                        pausecarsor_1.rectTransform.anchoredPosition = GameBackText.rectTransform.anchoredPosition - new Vector2(100, 0);
                                    }
                                    break;
                            }
                            break;
                        default:
                            switch (pauseselect)
                            {
                                case 1:
                                    if (Input.GetAxis("Vertical") < 0)
                                    {
                                        pauseselect++;
                                        pausecarsor_1.rectTransform.anchoredPosition = ExitText.rectTransform.anchoredPosition - new Vector2(100, 0);
                                    }
                                    break;
                                case 2:
                                    if (Input.GetAxis("Vertical") > 0)
                                    {
                                        pauseselect--;
                                        pausecarsor_1.rectTransform.anchoredPosition = GameBackText.rectTransform.anchoredPosition - new Vector2(100, 0);
                                    }
                                    break;
                            }
                            break;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Waits in real time, so the wait still ends while Time.timeScale is 0 during the pause.
    /// </summary>
    IEnumerator PauseLag(float t)
    {
        pauselag = true;
        yield return new WaitForSecondsRealtime(t);
        pauselag = false;
    }

    //開くやつ
    IEnumerator Textaction()
    {
        float speedX = 0, speedY = 0;
        // speedX grows by deltaTime * 0.3 on each step, so the steps grow too. At 60 fps they are
        // about 0.005, 0.010, 0.015 and so on, and pass 0.4 after 13 steps, ending near 0.455,
        // since the last step can overshoot.
        while (PauseMenu.transform.localScale.x < 0.4f)
        {
            speedX += Time.deltaTime * 0.3f;
            PauseMenu.transform.localScale += new Vector3(speedX, 0, 0);
            yield return new WaitForSecondsRealtime(0.01f);
        }
        while (PauseMenu.transform.localScale.y < 0.8f)
        {
            speedY += Time.deltaTime * 0.3f;
            PauseMenu.transform.localScale += new Vector3(0, speedY, 0);
            yield return new WaitForSecondsRealtime(0.01f);
        }
        // Texts fade in one at a time in array order, each reaching full alpha before the next one
        // starts.
        foreach (Text a in pausetext)
        {
            while (a.color.a < 1)
            {
                a.color += new Color(0f, 0f, 0f, 0.05882353f);
                yield return new WaitForSecondsRealtime(0.01f);
            }
        }
        // Game time stops only after the whole opening animation, so the game keeps running behind
        // the menu while it opens.
        Time.timeScale = 0;
    }

    //閉じるやつ
    IEnumerator Pausekaijo()
    {
        // Time is restored first, so gameplay resumes at once and Time.deltaTime is nonzero for
        // the shrink steps below.
        Time.timeScale = 1;
        float speedX = 0, speedY = 0;
        // Height collapses first and width second, the reverse of the opening order. Each step
        // grows by deltaTime * 0.1, slower than when opening.
        while (PauseMenu.transform.localScale.y > 0f)
        {
            speedY += Time.deltaTime * 0.1f;
            PauseMenu.transform.localScale -= new Vector3(0, speedY, 0);
            yield return new WaitForSecondsRealtime(0.01f);
        }
        while (PauseMenu.transform.localScale.x > 0f)
        {
            speedX += Time.deltaTime * 0.1f;
            PauseMenu.transform.localScale -= new Vector3(speedX, 0, 0);
            yield return new WaitForSecondsRealtime(0.01f);
        }
        // The loops stop only after stepping below zero, so the scale is reset to exactly the
        // collapsed state that Textaction grows from.
        PauseMenu.transform.localScale = new Vector3(0, 0, 1);
        BlackOutImage.SetActive(false);
    }
}
