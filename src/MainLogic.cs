using UnityEngine;

public class MainLogic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Caps the game at 60 frames per second; any per-frame step not scaled by deltaTime
        // depends on this cap.
        Application.targetFrameRate = 60;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
