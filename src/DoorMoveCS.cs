/*
 * Steps a door 0.005 per physics tick along its local y axis while Music.Open or Music.Close
 * holds, with its start and stop points checked on world z. The static DoorClose1 tracks whether
 * the door is touching an object tagged Door.
 */
using UnityEngine;

public class DoorMoveCS : MonoBehaviour
{
    private bool StartClose;
    private bool StartOpen;
    public static bool DoorClose1;

    GameObject music;
    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (this.transform.position.z >= 7.9f && Music.Close == true)
        {
            StartClose = true;
            StartOpen = false;
        }
        if (this.transform.position.z >= 8.2f && Music.Open == true)
        {
            StartOpen = true;
            StartClose = false;
        }
        // Opening ends at z 8 or below and closing at 8.73 or above. These stop checks run after
        // the start checks, so they win on the same tick.
        if (this.transform.position.z <= 8f)
        {
            StartOpen = false;
        }
        if (this.transform.position.z >= 8.73f)
        {
            StartClose = false;
        }

        if (StartOpen == true)
        {
            this.transform.Translate(0, 0.005f, 0);
        }
        if (StartClose == true)
        {
            this.transform.Translate(0, -0.005f, 0);
        }
    }
    void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.tag == "Door")
        {
            DoorMoveCS.DoorClose1 = true;
        }
    }
    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.tag == "Door")
        {
            DoorMoveCS.DoorClose1 = false;
        }
    }
}
