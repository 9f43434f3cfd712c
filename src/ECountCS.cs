using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Once the flag is raised, this keeps clearing NPC1.CloseOK every frame, so the timed departure is
/// never scored.
/// </summary>
public class ECountCS : MonoBehaviour
{
    public static bool ECount = false;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if(ECount == true)
        {
            NPC1.CloseOK = false;
        }
    }
}
