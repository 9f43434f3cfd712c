/*
 * Counts TimerInt down once per second and adds a score bonus the first time NPC1.CloseOK is seen.
 * When CloseOK holds after a tick, TimerCount hides the open and close objects, clears Stop and
 * ends counting. Update then starts MoveBack each frame. MoveBack sets TrainMoveGo if DoorClose1
 * is set after 1 s, otherwise it sets Music.Close after 6 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public static int TimerInt = 30;
    public static bool Stop = true;
    public static bool TrainMoveGo = false;
    Text TimerText;
    bool Loop = true;
    bool CountScore = true;
    // Use this for initialization
    void Start()
    {
        TimerText = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Stop == false)
        {
            // A new MoveBack starts every frame while Stop is false, so many overlapping runs each
            // decide after their own delay.
            StartCoroutine(MoveBack());
        }
        // CountScore makes the score count once. The bonus depends on how far from zero the count
        // is, on either side. For example, 0 gives +100, 7 or -7 gives +80, 12 gives +50, 20 gives
        // +20, 28 gives 0, and -31 or below gives -30.
        if (CountScore == true && NPC1.CloseOK == true)
        {
            if (Timer.TimerInt == 0)
            {
                Score.ScoreCount += 100;
            }
            if (Timer.TimerInt >= 1 && Timer.TimerInt <= 10 || Timer.TimerInt <= -1 && Timer.TimerInt >= -10)
            {
                Score.ScoreCount += 80;
            }
            if (Timer.TimerInt >= 11 && Timer.TimerInt <= 15 || Timer.TimerInt <= -11 && Timer.TimerInt >= -15)
            {
                Score.ScoreCount += 50;
            }
            if (Timer.TimerInt >= 16 && Timer.TimerInt <= 25 || Timer.TimerInt <= -16 && Timer.TimerInt >= -25)
            {
                Score.ScoreCount += 20;
            }
            if (Timer.TimerInt >= 26 && Timer.TimerInt <= 30 || Timer.TimerInt <= -26 && Timer.TimerInt >= -30)
            {
                Score.ScoreCount += 0;
            }
            if(Timer.TimerInt <= -31)
            {
                Score.ScoreCount += -30;
            }
            CountScore = false;
        }
        // Started every frame, but Loop lets only one countdown step run at a time, so TimerInt
        // drops by one per second; e.g. 30 reaches 0 after 30 s and then goes negative.
        StartCoroutine("TimerCount");
        TimerText.text = "残り時間: " + TimerInt;
    }

    IEnumerator TimerCount()
    {
        if (Loop == true)
        {
            Loop = false;
            TimerInt = TimerInt - 1;
            yield return new WaitForSeconds(1f);
            if (NPC1.CloseOK == true)
            {
                GameObject.Find("close").SetActive(false);
                GameObject.Find("open").SetActive(false);
                Stop = false;
                Loop = false;
                yield break;
            }
            Loop = true;
        }
    }

    IEnumerator MoveBack()
    {
        yield return new WaitForSeconds(1f);
        if (DoorMoveCS.DoorClose1 == true)
        {
            TrainMoveGo = true;
            yield break;
        }
        yield return new WaitForSeconds(5f);
        Music.Close = true;
        Music.Open = false;
    }

}
