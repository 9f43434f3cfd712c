/*
 * Animates a station figure by moving it and rotating it about z. When Timer.TimerInt reaches 6,
 * it is placed at a set point and StationCloseOK plays a timed sequence of swings. While
 * Music.ESTOP is set, it is placed and turned once, then E is started each frame to rock it.
 */
using UnityEngine;
using System.Collections;

public class StationNPCE : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }
    bool loop = true;
    bool signalOnce = true;
    bool emergencyOnce = true;
    // Update is called once per frame
    void Update()
    {
        // signalOnce makes the signal play only once, even though TimerInt stays at 6 for many
        // frames.
        if(Timer.TimerInt == 6 && signalOnce == true)
        {
            this.transform.position = new Vector3(-3.37f, 3.95f, -28.32f);
            Debug.Log("test");
            StartCoroutine(StationCloseOK());
            signalOnce = false;
        }

        if(Music.ESTOP == true)
        {
            if(emergencyOnce == true)
            {
                this.transform.position = new Vector3(-3.37f, 3.95f, -28.32f);
                this.transform.Rotate(0, 0, -155f);
                emergencyOnce = false;
            }
            // E is started every frame, but its loop flag lets only one run proceed at a time and
            // later starts exit at once, so each swing pair takes 1 s.
            StartCoroutine("E");
        }
    }

    /// <summary>
    /// Turns -155, swings -50 and back three times, lowers y from 3.95 to 3.35, then turns +155.
    /// The net rotation is zero, with steps 0.5 s apart, 4.5 s in all.
    /// </summary>
    IEnumerator StationCloseOK()
    {
        yield return new WaitForSeconds(0.5f);
        this.transform.Rotate(0, 0, -155f);
        yield return new WaitForSeconds(0.5f);
        this.transform.Rotate(0, 0, -50f);
        yield return new WaitForSeconds(0.5f);
        this.transform.Rotate(0, 0, 50f);
        yield return new WaitForSeconds(0.5f);
        this.transform.Rotate(0, 0, -50f);
        yield return new WaitForSeconds(0.5f);
        this.transform.Rotate(0, 0, 50f);
        yield return new WaitForSeconds(0.5f);
        this.transform.Rotate(0, 0, -50f);
        yield return new WaitForSeconds(0.5f);
        this.transform.Rotate(0, 0, 50f);
        yield return new WaitForSeconds(0.5f);
        this.transform.position = new Vector3(-3.37f, 3.35f, -28.32f);
        yield return new WaitForSeconds(0.5f);
        this.transform.Rotate(0, 0, 155f);
    }

    IEnumerator E()
    {
        if(loop == true)
        {
            loop = false;
            yield return new WaitForSeconds(0.5f);
            this.transform.Rotate(0, 0, -50f);
            yield return new WaitForSeconds(0.5f);
            this.transform.Rotate(0, 0, 50f);
            loop = true;
        }
    }
}
