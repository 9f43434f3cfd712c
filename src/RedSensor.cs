using UnityEngine;

/// <summary>
/// Shows white while the doors touch and red otherwise.
/// </summary>
public class RedSensor : MonoBehaviour
{
    public Renderer Red;
    // Use this for initialization
    void Start()
    {
        // Uses the first object named "球" in the scene.
        Red = GameObject.Find("球").GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
        if(DoorMoveCS.DoorClose1 == true)
        {
            Red.material.color = Color.white;
        }
        if (DoorMoveCS.DoorClose1 == false)
        {
            Red.material.color = Color.red;
        }
    }
}
