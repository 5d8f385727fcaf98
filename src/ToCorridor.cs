/*
 * When the player enters this trigger, it loads the testRoom corridor scene without saving a
 * position.
 */
using UnityEngine;

public class ToCorridor : MonoBehaviour
{
    GameObject GameObject;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("进入房间");
            ManagerBase<SceneManager>.Instance.LoadCorridor(progress => {
                Debug.Log(progress);
            });
        }
    }
}
