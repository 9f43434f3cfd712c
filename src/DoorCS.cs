using UnityEngine;

/// <summary>
/// Only logs while a door collider overlaps this one.
/// </summary>
public class DoorCS : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.tag == "Door")
        {
            Debug.Log("ドアが閉じてます。");
        }
    }
}
