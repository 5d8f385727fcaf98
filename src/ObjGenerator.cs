/*
 * Spawns one random pickup as a child of this object and, when the player touches it, adds to the
 * matching counter in Data. Start fixes the roll in objIsGet, and OnTriggerEnter reads it back, so
 * the item that was spawned and the counter that grows always come from the same roll.
 */
using UnityEngine;

public class ObjGenerator : MonoBehaviour
{
    public GameObject Cs;
    public GameObject Java;
    public GameObject Py;
    public GameObject Js;
    public GameObject Battery;
    /// <summary>
    /// Eight equally likely entries: 0 and 5 each appear twice, and 1 to 4 once each.
    /// </summary>
    int[] indexAll = { 0, 0, 5, 1, 2, 3, 4, 5 };
    GameObject obj;
    int index;
    int objIsGet;

    // Start is called before the first frame update
    void Start()
    {
        // The int overload of Range excludes the maximum, so this gives 0 to 7. For example, a
        // roll of 2 reads indexAll[2] = 5, which spawns a battery.
        int _objIndex = Random.Range(0, indexAll.Length);
        Debug.Log(indexAll[_objIndex].ToString()+"道具");
        objIsGet = indexAll[_objIndex];
        switch (indexAll[_objIndex])
        {
            case 1:
                obj = Instantiate(Cs, transform);
                break;
            case 2:
                obj = Instantiate(Java, transform);
                break;
            case 3:
                obj = Instantiate(Py, transform);
                break;
            case 4:
                obj=Instantiate(Js, transform);
                break;
            // Both 0 and 5 reach this case, so a battery appears on half of the rolls.
            default:
                obj = Instantiate(Battery, transform);
                break;
        }
    }

    /// <summary>
    /// Each generator hands out its item at most once, because it deactivates itself after the
    /// first player contact.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        
        if (other.tag == "Player")
        {
            // Counters grow only while the spawned item still exists and a Data-tagged object is
            // present. Without Data the item is destroyed but not counted.
            if (obj != null)
            {
                Destroy(obj);
                if (GameObject.FindGameObjectWithTag("Data") != null)
                {
                        switch (objIsGet)
                        {
                            // A roll of 0 spawned a battery but adds to no counter.
                            case 0:
                                break;
                            case 1:
                                ManagerBase<Data>.Instance.CsNum++;
                                // This extra removal happens only when the colliding object's own
                                // name matches the item, and it destroys the first scene object
                                // found with that name.
                                if (other.gameObject.name == "Cs")
                                {
                                    GameObject game = GameObject.Find("Cs");
                                    if (game != null)
                                    {
                                        Destroy(game);
                                    }
                                }
                                break;
                            case 2:
                                ManagerBase<Data>.Instance.JavaNum++;
                                if (other.gameObject.name == "Java")
                                {
                                    GameObject game = GameObject.Find("Java");
                                    if (game != null)
                                    {
                                        Destroy(game);
                                    }
                                }
                                break;
                            case 3:
                                ManagerBase<Data>.Instance.PyNum++;
                                if (other.gameObject.name == "Py")
                                {
                                    GameObject game = GameObject.Find("Py");
                                    if (game != null)
                                    {
                                        Destroy(game);
                                    }
                                }
                                break;
                            case 4:
                                ManagerBase<Data>.Instance.JsNum++;
                                if (other.gameObject.name == "Js")
                                {
                                    GameObject game = GameObject.Find("Js");
                                    if (game != null)
                                    {
                                        Destroy(game);
                                    }
                                }
                                break;
                            case 5:
                                ManagerBase<Data>.Instance.BatteryNum++;
                                if (other.gameObject.name == "Battery")
                                {
                                    GameObject game = GameObject.Find("Battery");
                                    if (game != null)
                                    {
                                        Destroy(game);
                                    }
                                }
                                break;
                            default: break;

                        }
                }
            }
            // Deactivation happens even when obj was already gone, so later triggers on this
            // generator are ignored.
            gameObject.SetActive(false);
        }
    }
}
