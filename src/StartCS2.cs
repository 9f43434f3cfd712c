using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Opens the main play scene.
/// </summary>
public class StartCS2 : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The scene name must match an entry in the build settings.
    /// </summary>
    public void Start2Click()
    {
        //シーン遷移
        SceneManager.LoadScene("GamePlayScene");
    }
}
