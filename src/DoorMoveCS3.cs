/*
 * Steps a door 0.005 per physics tick along its local y axis on Music.Open or Music.Close. Opening
 * moves toward +y and stops at z 2.67 or below. Closing moves toward -y and stops at z 3.32 or
 * above. Each stop check overrides the start on the same tick.
 */
using UnityEngine;

public class DoorMoveCS3 : MonoBehaviour
{
    private bool StartClose;
    private bool StartOpen;
    public static bool DoorClose3;
    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (this.transform.position.z >= 2.6f && Music.Close == true)
        {
            StartClose = true;
            StartOpen = false;
        }
        if (this.transform.position.z >= 2.87f && Music.Open == true)
        {
            StartOpen = true;
            StartClose = false;
        }
        if (this.transform.position.z <= 2.67)
        {
            StartOpen = false;
        }
        if (this.transform.position.z >= 3.32f)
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
}
