/*
 * On scene start, either creates the data prefab when no object tagged Data exists, or rebuilds
 * this scene's portal triggers from the layout stored in Data. This keeps the same portal layout
 * when the corridor scene loads again after a room.
 */
using UnityEngine;

public class InitSettings : MonoBehaviour
{
    public GameObject data;
    int[] Index;
    int[] roomIndex;
    // Start is called before the first frame update
    void Start()
    {
        if (GameObject.FindGameObjectWithTag("Data")==null)
        {
            // This branch runs on the first load, and there the data object's own setup registers
            // the portals.
            Instantiate(data);
        }
        else
        {
            Index = ManagerBase<Data>.Instance.PortalIndex;
            roomIndex = ManagerBase<Data>.Instance.RandomRoomIndex;
			updateRooms();
            if (ManagerBase<Data>.Instance.gameState!=0)
            {
                // Once gameState is nonzero, the start UI stays hidden on later loads.
                GameObject.FindWithTag("startUI").SetActive(false);
            }
        }
    }
    /// <summary>
    /// This repeats Data.registerRooms step for step, so both must change together to keep the
    /// level codes and the order of room choices the same.
    /// </summary>
    void updateRooms()
    {
        string[] _roomNames = { "room1", "room2", "room3" };
        GameObject portals = GameObject.FindGameObjectWithTag("Portal");
        int ind = 0;
        for (int i = 0; i < 16; i++)
        {
            int level = Index[i];
            if (level != 0)
            {
                if (level == 1)
                {
                        portals.transform.GetChild(i).gameObject.AddComponent<ToToilet>();
                }
                else if (level == 2)
                {
                        portals.transform.GetChild(i).gameObject.AddComponent<ToAttack>();
                }
                else if (level == 3)
                {
                        portals.transform.GetChild(i).gameObject.AddComponent<ToBoss>();
                }
                else
                {
                    string _roomName = _roomNames[roomIndex[ind]];
                        portals.transform.GetChild(i).gameObject.AddComponent<ToRoom>().roomId=_roomName;
                        // This counts room portals only, so roomIndex[k] belongs to the k-th
                        // portal whose level is not 0 to 3.
                        ind++;
                }
            }
        }
    }
}
