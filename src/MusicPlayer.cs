/*
 * Plays background music on two AudioSources. In endless mode the first source loops one clip
 * while the second runs silently, and GetC cross-fades to a further endless clip on whichever
 * source its parity picks. Otherwise a pair of BGM clips plays back to back, the second scheduled
 * on the DSP clock to start when the first ends. Gallery mode starts silent until GalleryPlayBGM
 * picks a pair.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    [SerializeField] private AudioClip[] BGM;
    private int nowBGM;
    private bool ChangingBGM;
    [SerializeField] private AudioSource[] Player;
    private float BGMvolume = 0.5f;
    public bool isGallery;
    private bool isNoMusic;
    public bool isEndless;
    [SerializeField] private AudioClip[] EndlessClip;
    private AudioSource NowSource;
    private AudioSource NextSource;

    void Start ()
    {
        Player[0].volume = BGMvolume;
        Player[1].volume = BGMvolume;

        if (isEndless)
        {
            Player[0].clip = EndlessClip[0];
            Player[0].loop = true;
            Player[1].clip = EndlessClip[1];
            Player[0].PlayScheduled(AudioSettings.dspTime);

            Player[1].volume = 0;
            Player[1].PlayScheduled(AudioSettings.dspTime);
        }
        else
        {
            if (!isGallery)
            {
                Player[0].clip = BGM[0];
                Player[0].PlayScheduled(AudioSettings.dspTime);
                Player[1].clip = BGM[1];
                Player[1].PlayScheduled(AudioSettings.dspTime + BGM[0].length);
            }
            else
            {
                isNoMusic = true;
            }

            Player[1].clip = BGM[1];
        }
	}
	
	void Update ()
    {
	}

    private void CheckLoop()
    {
    }

    public void Stop()
    {
        isNoMusic = true;
        Player[0].Stop();
        Player[1].Stop();
    }

    public void GalleryPlayBGM(int i)
    {
        Debug.Log("Play" + i);
        // Clips are stored in pairs, so i = 2 plays BGM[4] and then BGM[5] once BGM[4]'s length
        // has elapsed.
        nowBGM = i * 2;
        Player[0].clip = BGM[i*2];
        Player[0].PlayScheduled(AudioSettings.dspTime);
        Player[1].clip = BGM[i*2+1];
        Player[1].PlayScheduled(AudioSettings.dspTime + BGM[i*2].length);
        isNoMusic = false;
    }

    public void GetC(int n)
    {
        StartCoroutine(ChangeBGMcol(n));
    }

    IEnumerator ChangeBGMcol(int n)
    {
        // Even n fades Player[0] out and Player[1] in, and odd n does the reverse; the incoming
        // source takes EndlessClip[n + 1].
        if (n % 2 == 0)
        {
            NowSource = Player[0];
            NextSource = Player[1];
        }
        else
        {
            NowSource = Player[1];
            NextSource = Player[0];
        }
        NextSource.clip = EndlessClip[n + 1];
        NextSource.volume = 0;
        NextSource.PlayScheduled(AudioSettings.dspTime); 
        // Runs 174 frames as i goes from 173 down to 0. The incoming volume passes 0 at i = 100
        // and reaches BGMvolume at i = 0, and the outgoing volume reaches 0 at i = 63.
        for (int i = 170 + 3; i >= 0; i--)
        {
            yield return null;
             NextSource.volume = BGMvolume * (100 - i) / 100;
            NowSource.volume = BGMvolume * (i - 63) / 100;
        }
        yield return null;
    }
}
