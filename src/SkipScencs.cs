using UnityEngine;

/// <summary>
/// Has no behaviour. Update is empty, so attaching it does nothing.
/// </summary>
public class SkipScencs : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {

    }
}
