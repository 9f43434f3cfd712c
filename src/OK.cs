using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Moves on to the second play scene.
/// </summary>
public class OK : MonoBehaviour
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
    public void OKClick()
    {
        //シーン遷移
        SceneManager.LoadScene("GamePlayScene2");
    }
}
