/*
 * The first time the object's z is exactly 0, shows the open and close objects and sets TrainStop;
 * OnAc1 keeps this to a single run.
 */
using UnityEngine;

public class Train : MonoBehaviour
{
    public GameObject open;
    public GameObject close;
    public GameObject canvas;
    public static bool TrainStop;
    bool OnAc1 = false;

    // Use this for initialization
    void Start()
    {
    }

    void FixedUpdate()
    {
        if (this.transform.position.z == 0f && !(OnAc1))
        {
            close.gameObject.SetActive(true);
            open.gameObject.SetActive(true);
            TrainStop = true;
            OnAc1 = true;
        }
        Enter();
    }
    public void Enter()
    {
    }
}
