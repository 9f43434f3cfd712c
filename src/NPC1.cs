/*
 * Moves a passenger figure along x and judges whether the door closed on it. It walks while move
 * is set. It halts between x -1.7 and 2 while the timer runs or DoorClose1 is set, and a closing
 * that catches it there sets NPC1.CloseOK. If DoorClose1 is set without that clearance while it is
 * between 2 and 2.6, it halts, disables the RedSensor and costs 20 points once. A Sensor1 trigger
 * sends it back to -1.7 with a new speed.
 */
using UnityEngine;

public class NPC1 : MonoBehaviour
{
    bool move = true;
    float NPCSpeed = 0.08f;
    bool closedClear = false;
    bool respawn = true;
    bool countClosing = true;
    public static bool CloseOK;
    // Use this for initialization
    void Start()
    {
        NPCSpeed = UnityEngine.Random.Range(0.05f, 0.02f);
    }

    void FixedUpdate()
    {
        if (move == true)
        {
            this.transform.Translate(NPCSpeed, 0, 0);
        }
        // With move cleared, the -0.001 step pulls it slowly back toward -1.7 each tick.
        if (Timer.Stop == false && this.transform.position.x <= 2 && this.transform.position.x >= -1.7f)
        {
            move = false;
            this.transform.Translate(-0.001f, 0, 0);
        }
        // countClosing makes CloseOK and closedClear get set only once per door closing.
        if (DoorMoveCS.DoorClose1 == true && this.transform.position.x <= 1.9 && this.transform.position.x >= -1.7f)
        {
            move = false;
            this.transform.Translate(-0.001f, 0, 0);
            if (countClosing == true)
            {
                closedClear = true;
                NPC1.CloseOK = true;
                countClosing = false;
            }
        }
        // Slows to 0.01 in this zone; at x 3 or more the speed becomes 0.05.
        if (this.transform.position.x >= 2 && this.transform.position.x <= 2.6)
        {
            NPCSpeed = 0.01f;
            if (DoorMoveCS.DoorClose1 == true && closedClear == false)
            {
                respawn = false;
                CloseOK = false;
                move = false;
                CloseOK = false;
                GameObject.Find("球").GetComponent<RedSensor>().enabled = false;
                if (countClosing == true)
                {
                    CloseOK = false;
                    Score.ScoreCount -= 20;
                    countClosing = false;
                }
            }
            else if (DoorMoveCS.DoorClose1 == false && move == false)
            {
                // Once the door has reopened, this resets the flags so the next closing is judged
                // anew.
                closedClear = false;
                countClosing = true;
            }
        }
        if (this.transform.position.x >= 3)
        {
            NPCSpeed = 0.05f;
        }
        // Runs on every tick while the door is open and the timer is stopped, so move is set again
        // and the figure resumes walking.
        if (DoorMoveCS.DoorClose1 == false && Timer.Stop == true)
        {
            respawn = true;
            move = true;
            GameObject.Find("RedSensorObj").transform.Find("球").GetComponent<RedSensor>().enabled = true;//RedSensorComponentの矢印を有効
        }
    }
    private void OnTriggerEnter(Collider collider)
    {
        if (respawn == true && collider.gameObject.tag == "Sensor1")
        {
            if (Music.MusicStart == false)
            {
                NPCSpeed = UnityEngine.Random.Range(0.03f, 0.01f);
            }
            if (Music.MusicStart == true)
            {
                NPCSpeed = UnityEngine.Random.Range(0.02f, 0.1f);
            }
            Vector3 position = this.transform.position;
            position.x = -1.7f;
            this.transform.position = position;
        }
    }
}
