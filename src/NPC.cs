/*
 * Walks a figure along +x at a random speed while the train is stopped. While it isn't stopped,
 * the figure walks back from x -3 toward -7.16, is wrapped to -7.16 past -1, and raises
 * NPC.DoorTrigger in the -3 to -2 band. Touching an object named Sensor resets its position and
 * speed.
 */
using UnityEngine;

public class NPC : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        NPCSpeed = UnityEngine.Random.Range(0.03f, 0.07f);
    }
    float NPCSpeed;
    public static bool DoorTrigger;
    bool OnAc1 = false;

    void FixedUpdate()
    {
        if (Train.TrainStop == true)
        {
            this.transform.Translate(NPCSpeed, 0, 0);
        }
        if (!(Train.TrainStop))
        {
            if (this.transform.position.x >= -3 && this.transform.position.x <= -2)
            {
                NPC.DoorTrigger = true;
                this.transform.Translate(0, 0, 0);
            }
            if (this.transform.position.x <= -3 && this.transform.position.x >= -7.16)
            {
                this.transform.Translate(-0.05f, 0, 0);
            }
            if (this.transform.position.x >= -1)
            {
                Vector3 position = this.transform.position;
                position.x = -7.16f;
                this.transform.position = position;
            }
        }
        // Drops the speed by 0.025 once, the first time x reaches -3; e.g. a speed of 0.03 becomes
        // 0.005.
        if(this.transform.position.x >= -3 && OnAc1 == false)
        {
            NPCSpeed = NPCSpeed - 0.025f;
            OnAc1 = true;
        }
    }

    public void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.name == "Sensor")
        {
            Vector3 position = this.transform.position;
            position.x = -7.16f;
            this.transform.position = position;
            NPCSpeed = UnityEngine.Random.Range(0.03f, 0.07f);
        }
    }

}
