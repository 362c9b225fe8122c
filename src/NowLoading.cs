/*
 * Shows a loading screen that spins the Black image and loads the "tutorial" scene once more than
 * two seconds of real time have passed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class NowLoading : MonoBehaviour
{

    public Image Black;

    private float loadingtime;

    // Use this for initialization
    void Start () {

        loadingtime = 0;
	}
	
	// Update is called once per frame
	void Update () {


        // Unscaled time keeps counting even when Time.timeScale is 0.
        loadingtime += Time.unscaledDeltaTime;

        Debug.Log(loadingtime);
        if(loadingtime > 2.0f)
        {
            SceneManager.LoadScene("tutorial");
        }

        float val = 0;
        val += 10;

        if (val > 360)
        {
            val -= 360;
        }

        // The spin is 10 degrees per frame, so its speed follows the frame rate.
        Black.transform.localEulerAngles += new Vector3(0 ,0, val);

    }
}
