/*
 * Moves the train along local z by MoveSpeed each physics tick and loads the end scene once z is
 * -35 or less. After Timer.TrainMoveGo is set, Move disables the five door scripts and lowers
 * MoveSpeed by 0.008 per second. For example, after 3 s it moves -0.024 per tick.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TrainMove : MonoBehaviour
{
    float MoveSpeed = -0f;
    bool Loop = true;
    void Awake()
    {
    }
    // Use this for initialization
    void Start()
    {
    }

    void FixedUpdate()
    {
        StartCoroutine(Move());
        this.transform.Translate(0, 0, MoveSpeed);
        if(this.transform.position.z <= -35f)
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("EndScene");
        }
    }


    IEnumerator Move()
    {
        if (Loop == true && Timer.TrainMoveGo == true)
        {
            GameObject.Find("立方体.010").GetComponent<DoorMoveCS2>().enabled = false;
            GameObject.Find("立方体.015").GetComponent<DoorMoveCS>().enabled = false;
            GameObject.Find("立方体.016").GetComponent<DoorMoveCS3>().enabled = false;
            GameObject.Find("立方体.017").GetComponent<DoorMoveCS4>().enabled = false;
            GameObject.Find("立方体.018").GetComponent<DoorMoveCS5>().enabled = false;
            Loop = false;
            yield return new WaitForSeconds(1f);
            MoveSpeed = MoveSpeed - 0.008f;
            Loop = true;
        }
    }
}
