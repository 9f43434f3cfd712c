using UnityEngine;

/// <summary>
/// A passenger that walks through the door area. It sets CloseOK when the doors close with the
/// passenger clear of the doorway, and costs 20 points when the passenger is caught in them.
/// </summary>
public class NPC1 : MonoBehaviour
{
    bool move = true;
    float Rm = 0.08f;
    bool test = false;
    bool tp = true;
    bool temp = true;
    public static bool CloseOK;
    // Use this for initialization
    void Start()
    {
        // Step per physics frame, between 0.02 and 0.05.
        Rm = UnityEngine.Random.Range(0.05f, 0.02f);
    }

    void FixedUpdate()
    {
        if (move == true)
        {
            this.transform.Translate(Rm, 0, 0);
        }
        if (Timer.Stop == false && this.transform.position.x <= 2 && this.transform.position.x >= -1.7f)
        {
            move = false;
            this.transform.Translate(-0.001f, 0, 0);
        }
        // temp makes CloseOK and test get set only once per door closing.
        if (DoorMoveCS.DoorClose1 == true && this.transform.position.x <= 1.9 && this.transform.position.x >= -1.7f)
        {
            move = false;
            this.transform.Translate(-0.001f, 0, 0);
            if (temp == true)
            {
                test = true;
                NPC1.CloseOK = true;
                temp = false;
            }
        }
        // Between x 2 and 2.6 the passenger is in the doorway. Closing on them costs 20 points
        // once, and turns off the red sensor.
        if (this.transform.position.x >= 2 && this.transform.position.x <= 2.6)
        {
            Rm = 0.01f;
            if (DoorMoveCS.DoorClose1 == true && test == false)
            {
                tp = false;
                CloseOK = false;
                move = false;
                CloseOK = false;
                GameObject.Find("球").GetComponent<RedSensor>().enabled = false;
                if (temp == true)
                {
                    CloseOK = false;
                    Score.ScoreCount -= 20;
                    temp = false;
                }
            }
            else if (DoorMoveCS.DoorClose1 == false && move == false)
            {
                test = false;
                temp = true;
            }
        }
        if (this.transform.position.x >= 3)
        {
            Rm = 0.05f;
        }
        // After the doors open, the passenger walks again and the sensor is turned back on.
        if (DoorMoveCS.DoorClose1 == false && Timer.Stop == true)
        {
            tp = true;
            move = true;
            // Looked up by its parent, because a disabled object cannot be found by
            // GameObject.Find.
            GameObject.Find("RedSensorObj").transform.Find("球").GetComponent<RedSensor>().enabled = true;//RedSensorComponentの矢印を有効
        }
    }
    private void OnTriggerEnter(Collider collider)
    {
        // Respawns the passenger at x -1.7. Once the melody has started, faster speeds, up to 0.1,
        // become possible.
        if (tp == true && collider.gameObject.tag == "Sensor1")
        {
            if (Music.MusicStart == false)
            {
                Rm = UnityEngine.Random.Range(0.03f, 0.01f);
            }
            if (Music.MusicStart == true)
            {
                Rm = UnityEngine.Random.Range(0.02f, 0.1f);
            }
            Vector3 position = this.transform.position;
            position.x = -1.7f;
            this.transform.position = position;
        }
    }
}
