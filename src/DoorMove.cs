/*
 * Slides four door bodies named Door1 to Door4 along z with physics impulses, driven by three
 * flags set from button handlers. Each FixedUpdate adds a 0.1 velocity change toward an open or
 * closed limit, then clears the flag once the door's z reaches that limit. The open flag moves
 * doors only while Train.TrainStop is true. open2 moves them regardless; it is set only when the
 * train isn't stopped and either NPC.DoorTrigger is set or the t key is held. When Door1 touches
 * Door2, Train.TrainStop is cleared and closeenter is set.
 */
using UnityEngine;

public class DoorMove : MonoBehaviour
{
    /// <summary>
    /// Static, so one value is shared by every DoorMove instance; set when Door1 meets Door2 and
    /// cleared when Open_Click starts an open2 opening.
    /// </summary>
    public static bool closeenter;
    Animation animation;
    Rigidbody rig;
    /// <summary>
    /// open, open2 and close each keep pushing every physics step until the door reaches its limit.
    /// </summary>
    bool OnAc1 = false, OnAc2 = false, reopen = false, close = false, open = false, open2 = false;
    // Use this for initialization
    void Start()
    {
        rig = GetComponent<Rigidbody>();
        animation = GetComponent<Animation>();
    }

    /// <summary>
    /// Velocity changes add up, so a door gains another 0.1 of speed on each step while one of its
    /// flags is set.
    /// </summary>
    void FixedUpdate()
    {
        if (Train.TrainStop == true && open == true)//+
        {
            // Limits per door: Door1 opens to z 9.43 and closes to 8.72, Door2 opens to 8 and
            // closes to 8.74, Door3 opens to 2.67 and closes to 3.374, Door4 opens to 4.08 and
            // closes to 3.378.
            if (this.transform.name == "Door1" && this.transform.position.z <= 9.43)
            {
                rig.AddForce(Vector3.forward * 0.1f, ForceMode.VelocityChange);
            }
            if (this.transform.name == "Door2" && this.transform.position.z >= 8f)
            {
                rig.AddForce(Vector3.back * 0.1f, ForceMode.VelocityChange);
            }
            if (this.transform.name == "Door3" && this.transform.position.z >= 2.67)
            {
                rig.AddForce(Vector3.back * 0.1f, ForceMode.VelocityChange);
            }
            if (this.transform.name == "Door4" && this.transform.position.z <= 4.08)
            {
                rig.AddForce(Vector3.forward * 0.1f, ForceMode.VelocityChange);
            }
            //終了処理
            if (this.transform.name == "Door1" && this.transform.position.z >= 9.43)
            {
                open = false;
            }
            if (this.transform.name == "Door2" && this.transform.position.z <= 8f)
            {
                open = false;
            }
            if (this.transform.name == "Door3" && this.transform.position.z <= 2.67)
            {
                open = false;
            }
            if (this.transform.name == "Door4" && this.transform.position.z >= 4.08)
            {
                open = false;
            }
        }

        // Same targets as the open branch, but not gated on Train.TrainStop, so it runs while the
        // train moves.
        if (open2 == true)
        {
            if (this.transform.name == "Door1" && this.transform.position.z <= 9.43)
            {
                rig.AddForce(Vector3.forward * 0.1f, ForceMode.VelocityChange);
            }
            if (this.transform.name == "Door2" && this.transform.position.z >= 8f)
            {
                rig.AddForce(Vector3.back * 0.1f, ForceMode.VelocityChange);
            }
            if (this.transform.name == "Door3" && this.transform.position.z >= 2.67)
            {
                rig.AddForce(Vector3.back * 0.1f, ForceMode.VelocityChange);
            }
            if (this.transform.name == "Door4" && this.transform.position.z <= 4.08)
            {
                rig.AddForce(Vector3.forward * 0.1f, ForceMode.VelocityChange);
            }
            //終了処理
            if (this.transform.name == "Door1" && this.transform.position.z >= 9.43)
            {
                open2 = false;
            }
            if (this.transform.name == "Door2" && this.transform.position.z <= 8f)
            {
                open2 = false;
            }
            if (this.transform.name == "Door3" && this.transform.position.z <= 2.67)
            {
                open2 = false;
            }
            if (this.transform.name == "Door4" && this.transform.position.z >= 4.08)
            {
                open2 = false;
            }
        }

        // Closing runs the opposite way; e.g. Door1 at z 9.43 is pushed toward -z each step until
        // its z is 8.72 or less.
        if (close == true)
        {
            if (this.transform.name == "Door1" && this.transform.position.z >= 8.72)
            {
                rig.AddForce(Vector3.back * 0.1f, ForceMode.VelocityChange);
            }
            if (this.transform.name == "Door2" && this.transform.position.z <= 8.74)
            {
                rig.AddForce(Vector3.forward * 0.1f, ForceMode.VelocityChange);
            }
            if (this.transform.name == "Door3" && this.transform.position.z <= 3.374)
            {
                rig.AddForce(Vector3.forward * 0.1f, ForceMode.VelocityChange);
            }
            if (this.transform.name == "Door4" && this.transform.position.z >= 3.378)
            {
                rig.AddForce(Vector3.back * 0.1f, ForceMode.VelocityChange);
            }
            //終了処理
            if (this.transform.name == "Door1" && this.transform.position.z <= 8.72)
            {
                close = false;
            }
            if (this.transform.name == "Door2" && this.transform.position.z >= 8.74)
            {
                close = false;
            }
            if (this.transform.name == "Door3" && this.transform.position.z >= 3.374)
            {
                close = false;
            }
            if (this.transform.name == "Door4" && this.transform.position.z <= 3.378)
            {
                close = false;
            }
        }
    }

    /// <summary>
    /// Clears open before setting close, so the stopped-train opening stops pushing from the next
    /// step.
    /// </summary>
    public void Close_Click()
    {
        open = false;
        close = true;
    }

    /// <summary>
    /// Clears close first so an opening overrides a closing in progress. open is set at the end of
    /// every call. open2 is also set, and DoorTrigger and closeenter cleared, only while the train
    /// isn't stopped.
    /// </summary>
    public void Open_Click()
    {
        close = false;
        if (NPC.DoorTrigger == true)
        {
            if (Train.TrainStop == false)
            {
                NPC.DoorTrigger = false;
                open2 = true;
                closeenter = false;
            }
        }
        if (Input.GetKey("t"))
        {
            Debug.Log("t");
            if (Train.TrainStop == false)
            {
                NPC.DoorTrigger = false;
                open2 = true;
                closeenter = false;
            }
        }
        open = true;
    }
    /// <summary>
    /// Only the instance on Door1 reacts, and only to a collider whose object is named Door2, i.e.
    /// when the two doors meet.
    /// </summary>
    public void OnTriggerEnter(Collider collider)
    {
        if (this.transform.name == "Door1" && collider.gameObject.name == "Door2")
        {
            Train.TrainStop = false;
            closeenter = true;
            Debug.Log(Train.TrainStop);
        }
    }
}
