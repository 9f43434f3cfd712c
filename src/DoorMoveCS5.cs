/*
 * Steps a door 0.005 per physics tick along its local y axis on Music.Open or Music.Close. Opening
 * moves toward -y and stops at z -1.56 or above; closing moves toward +y and stops at z -2.25 or
 * below.
 */
using UnityEngine;

public class DoorMoveCS5 : MonoBehaviour
{
    private bool StartClose;
    private bool StartOpen;
    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (this.transform.position.z <= -1.55f && Music.Close == true)
        {
            StartClose = true;
            StartOpen = false;
        }
        if (this.transform.position.z <= -1.3f && Music.Open == true)
        {
            StartOpen = true;
            StartClose = false;
        }
        if (this.transform.position.z >= -1.56f)
        {
            StartOpen = false;
        }
        if (this.transform.position.z <= -2.25f)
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
