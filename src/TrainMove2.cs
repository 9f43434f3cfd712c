/*
 * Moves a train along its local z axis at a speed that grows by one step per second while the
 * shared Timer.TrainMoveGo flag is on, and slows it to a halt once the static STOP flag is raised.
 * FixedUpdate starts a Move coroutine on every physics step, and the Loop flag lets only one of
 * them accelerate at a time. Reaching z = -250 loads the end scene, with GameOver set only when
 * Music.ESTOP is on. Staging objects are hidden four seconds after start, and two public handlers
 * switch four cameras under "Cam" on or off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TrainMove2 : MonoBehaviour
{
    /// <summary>
    /// Distance moved per physics step, where negative means toward -z. For example, after three
    /// acceleration cycles it is -0.06, so the train moves 0.06 units per step.
    /// </summary>
    float MoveSpeed = -0f;

    bool Loop = true;
    bool Braking = true;
    public static bool STOP;
    public static bool GameOver;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(NPCDelete());
    }

    void Awake()
    {
    }

    public void OnClickCamera()
    {
        GameObject.Find("Cam").transform.Find("Camera").gameObject.SetActive(true);
        GameObject.Find("Cam").transform.Find("Camera (1)").gameObject.SetActive(true);
        GameObject.Find("Cam").transform.Find("Camera (2)").gameObject.SetActive(true);
        GameObject.Find("Cam").transform.Find("Camera (3)").gameObject.SetActive(true);
    }
    
    public void OffClickCamera()
    {
        GameObject.Find("Cam").transform.Find("Camera").gameObject.SetActive(false);
        GameObject.Find("Cam").transform.Find("Camera (1)").gameObject.SetActive(false);
        GameObject.Find("Cam").transform.Find("Camera (2)").gameObject.SetActive(false);
        GameObject.Find("Cam").transform.Find("Camera (3)").gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        // Both checks test the same -250 limit, and Music.ESTOP decides which of them fires. The
        // scene load finishes only after this frame, so GameOver is still set.
        if(Music.ESTOP == true && this.transform.position.z <= -250)//トンネルが終わったら
        {
            SceneManager.LoadScene("EndScene");
            GameOver = true;
        }

        //NPC1からSTOPのbool値がtrueになったら止まる
        if (STOP == true)
        {
            // Clearing Loop keeps Move from starting any further acceleration.
            Loop = false;
            StartCoroutine(ESTOP());
        }

        StartCoroutine(Move());
        this.transform.Translate(0,0,MoveSpeed);//電車の動く方向

        if (this.transform.position.z <= -250 && Music.ESTOP == false)
        { 
            SceneManager.LoadScene("EndScene");
        }
    }


    IEnumerator NPCDelete()
    {
        //特定の時間になったら、演出用オブジェクトを表示から非表示にする処理
        yield return new WaitForSeconds(4);
        GameObject.Find("NPC1").SetActive(false);
        
        GameObject.Find("14").SetActive(false);
        
        GameObject.Find("19").SetActive(false);

        GameObject.Find("21").SetActive(false);
        
        GameObject.Find("22").SetActive(false);

        GameObject.Find("26").SetActive(false);

        GameObject.Find("15 (1)").SetActive(false);

        GameObject.Find("15 (8)").SetActive(false);

        GameObject.Find("15 (11)").SetActive(false);

    }


    IEnumerator Move()
    {
        if (Loop == true && Timer.TrainMoveGo == true)
        {
            //一時スクリプト1~5を無効化
            GameObject.Find("立方体.010").GetComponent<DoorMoveCS2>().enabled = false;
            GameObject.Find("立方体.015").GetComponent<DoorMoveCS>().enabled = false;
            GameObject.Find("立方体.016").GetComponent<DoorMoveCS3>().enabled = false;
            GameObject.Find("立方体.017").GetComponent<DoorMoveCS4>().enabled = false;
            GameObject.Find("立方体.018").GetComponent<DoorMoveCS5>().enabled = false;

            // While this one-second wait runs, Loop stays false, so the Move calls from later
            // steps skip the body.
            Loop = false;
            yield return new WaitForSeconds(1);
            MoveSpeed += -0.02f;
            Loop = true;
            // If NPC1.CloseOK is still false at this point, raising Music.ESTOP sends the -250
            // crossing to the GameOver branch.
            if (NPC1.CloseOK == false)
            {
                Music.ESTOP = true;
            }
        }
    }

    IEnumerator ESTOP()
    {
        yield return new WaitForSeconds(1);
        if (Braking == true)
        {
            MoveSpeed += 0.008f;
        }
        // At zero the speed is clamped, Braking ends, and the ending loads 4 s later.
        if (MoveSpeed >= 0)
        {
            this.transform.Translate(0, 0, 0);
            MoveSpeed = 0;
            // Clearing Braking stops later ESTOP runs from pushing the speed above zero.
            Braking = false;
            yield return new WaitForSeconds(4);
            SceneManager.LoadScene("EndScene");
        }
    }
}
