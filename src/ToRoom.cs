using UnityEngine;

public class ToRoom : MonoBehaviour
{
    public string roomId;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("进入房间");
            // LoadRoom saves the player position first, so the corridor can restore it on return.
            ManagerBase<SceneManager>.Instance.LoadRoom(roomId, progress => {
                Debug.Log(progress);
            });
        }
    }
}
