/*
 * Writes the final score to a Text every frame. If the emergency stop was used and
 * TrainMove2.GameOver is set, it shows a fixed message instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreEnd : MonoBehaviour
{
    Text ScoreEndText;
    // Use this for initialization
    void Start()
    {
        ScoreEndText = GetComponent<Text>();

    }

    // Update is called once per frame
    void Update()
    {
        if(Music.ESTOP == false)
        {
            ScoreEndText.text = "結果: " + Score.ScoreCount + "点";
        }
        if(Music.ESTOP == true && TrainMove2.GameOver == false)
        {
            
            ScoreEndText.text = "結果: " + Score.ScoreCount + "点";
        }
        if (Music.ESTOP == true && TrainMove2.GameOver == true)
        {

            ScoreEndText.text = "非常スイッチを使用しましょう";
        }
    }
}
