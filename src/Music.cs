/*
 * Plays the game's sounds from UI button handlers and sets static flags that the door, timer and
 * emergency scripts read. OnClick starts a repeating music loop once. OffClick stops it, plays the
 * announcement and re-arms the loop 8 seconds later. OpenClick and CloseClick set the Open and
 * Close door flags and play the door sound. OpenClick costs 3 points and fires only once between
 * closes. EClick counts presses and, with ESTOP set, stops TrainMove2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Music : MonoBehaviour
{
    // AudioSource宣言
    public AudioClip music;
    public AudioClip announce;
    public AudioClip Door;
    public AudioClip S;


    private AudioSource audiosource;

    public static bool ESTOP;
    public static bool MusicStart;
    bool OneAc = true;
    bool Loop = true;
    bool LoopE = true;
    bool OneAcDoor = true;
    bool LoopSet = true;
    bool OneAcE = true;

    public static bool Open = false;
    public static bool Close = false;

    private int ECount = 0;
    // Use this for initialization
    void Start()
    {
        audiosource = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Checks for exactly five presses; the flag stays set after later presses move the count
        // past 5.
        if(ECount == 5)
        {
            ECountCS.ECount = true;
        }
    }
    public void EClick()
    {
        ++ECount;
        if (ESTOP == true)
        {
            TrainMove2.STOP = true;
            audiosource.PlayOneShot(S);
        }
    }


    public void OnClick()
    {
        // 音声再生
        if (OneAc == true)
        {
            audiosource.PlayOneShot(music);
            StartCoroutine(MusicLoop());
            OneAc = false;
        }
    }

    public void OffClick()
    {
        MusicStart = true;
        audiosource.Stop();//音をSTOP
        Loop = false;
        StartCoroutine(MusicStopAndAnnounceStart());
    }

    public void OpenClick()
    {
        if (OneAcDoor == true)
        {
            Score.ScoreCount -= 3;
            Open = true;
            Close = false;
            audiosource.Stop();
            audiosource.PlayOneShot(Door);
            OneAcDoor = false;
        }


    }
    public void CloseClick()
    {
        Close = true;
        Open = false;
        audiosource.Stop();
        audiosource.PlayOneShot(Door);
        OneAcDoor = true;
    }

    /// <summary>
    /// Waits 2 s, then replays the clip every 1.79 s until LoopSet clears. If Loop is already false
    /// at the 2 s mark, no repeats happen.
    /// </summary>
    IEnumerator MusicLoop()
    {
        yield return new WaitForSeconds(2f);
        if (Loop == true)
        {
            while (LoopSet == true)
            {
                audiosource.PlayOneShot(music);
                yield return new WaitForSeconds(1.79f);
            }
        }
    }


    IEnumerator MusicStopAndAnnounceStart()
    {
        audiosource.PlayOneShot(announce);
        LoopSet = false;
        yield return new WaitForSeconds(5f);
        OneAc = true;
        yield return new WaitForSeconds(3f);
        Loop = true;
        LoopSet = true;
    }
}
