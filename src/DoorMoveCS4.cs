/*
 * Steps a door 0.005 per physics tick along its local y axis on Music.Open or Music.Close. Opening
 * moves toward -y and stops at z 4 or above. Closing moves toward +y and stops at z 3.32 or below.
 * Each stop check overrides the start on the same tick.
 */
using UnityEngine;

public class DoorMoveCS4 : MonoBehaviour
{
    private bool StartClose;
    private bool StartOpen;
    public static bool DoorClose4;
    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (this.transform.position.z <= 4.1f && Music.Close == true)
        {
            StartClose = true;
            StartOpen = false;
        }
        if (this.transform.position.z <= 3.8f && Music.Open == true)
        {
            StartOpen = true;
            StartClose = false;
        }
        if (this.transform.position.z >= 4f)
        {
            StartOpen = false;
        }
        if (this.transform.position.z <= 3.32f)
        {
            StartClose = false;
        }

        if (StartOpen == true)
        {
            this.transform.Translate(0, -0.005f, 0);
        }
        if (StartClose == true)
        {
            this.transform.Translate(0, 0.005f, 0);
        }
    }
}
