/*
 * When the scene starts, puts the shared static game flags back to their starting values,
 * including a 30 second timer. ResetClick requests scene loads and clears the emergency and
 * game-over flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetCS : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        DoorMoveCS.DoorClose1 = false;
        DoorMoveCS2.DoorClose2 = false;
        DoorMoveCS3.DoorClose3 = false;
        DoorMoveCS4.DoorClose4 = false;
        ECountCS.ECount = false;
        Music.Close = false;
        Music.Open = false;
        NPC1.CloseOK = false;
        TrainMove2.STOP = false;
        Music.MusicStart = false;
        Timer.Stop = true;
        Timer.TrainMoveGo = false;
        Timer.TimerInt = 30;
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public void ResetClick()
    {
        Application.LoadLevel("GamePlayScene");
        SceneManager.LoadScene("StartScene");
        Music.ESTOP = false;
        TrainMove2.GameOver = false;
    }
}
