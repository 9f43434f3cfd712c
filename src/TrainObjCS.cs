using UnityEngine;

public class TrainObjCS : MonoBehaviour
{
    bool Move = true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        if (Move == true)
        {
            this.transform.Translate(0, 0, 0.15f);
        }
        // Stops for good once z reaches -1.5, possibly overshooting by 0.15.
        if (this.transform.position.z >= -1.5)
        {
            Move = false;
        }
    }
}
