using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the score. It is set to zero whenever a scene holding it starts.
/// </summary>
public class Score : MonoBehaviour
{
    public static int ScoreCount;
    Text ScoreText;
    // Use this for initialization
    void Start()
    {
        ScoreText = GetComponent<Text>();
        ScoreCount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilt every frame, so any change to ScoreCount from elsewhere shows at once.
        ScoreText.text = "スコア: " + ScoreCount;
    }
}
