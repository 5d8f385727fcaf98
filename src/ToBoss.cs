/*
 * When the player enters this portal's trigger, it loads the boss scene and saves the corridor
 * position first.
 */
using UnityEngine;

public class ToBoss : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("进入房间");
            ManagerBase<SceneManager>.Instance.LoadRoom("boss", progress => {
                Debug.Log(progress);
            });
        }
    }
}
