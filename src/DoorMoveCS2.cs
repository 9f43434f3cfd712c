/*
 * Steps a door 0.005 per physics tick along its local y axis on Music.Open or Music.Close,
 * mirrored from DoorMoveCS. Opening moves toward -y and stops at z 9.43 or above; closing moves
 * toward +y and stops at z 8.72 or below.
 */
using UnityEngine;

public class DoorMoveCS2 : MonoBehaviour
{
    private bool StartClose;
    private bool StartOpen;
    public static bool DoorClose2;
    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (this.transform.position.z <= 9.53f && Music.Close == true)
        {
            StartClose = true;
            StartOpen = false;
        }
        if (this.transform.position.z <= 9.2f && Music.Open == true)
        {
            StartOpen = true;
            StartClose = false;
        }
        if (this.transform.position.z >= 9.43f)
        {
            StartOpen = false;
        }
        if (this.transform.position.z <= 8.72f)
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
