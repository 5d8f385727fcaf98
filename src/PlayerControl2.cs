/*
 * Moves and turns the player, and turns key presses into skills that use up item counters stored
 * in Data. Update handles movement, Q/E turning and the one-second key cooldown, while OnGUI
 * catches key events and calls updateKey. updateKey spends items, spawns skill prefabs under the
 * bullet or shield point, and records the current skill in Data.
 */
using UnityEngine;

public class PlayerControl2 : MonoBehaviour
{
    public GameObject bulletPrefab;
    public GameObject bulletPoint;
    private bool isPressed;

    [Tooltip("playerskill1")]
    public GameObject playerskill1;
    [Tooltip("playerskill2")]
    public GameObject playerskill2;
    [Tooltip("playerskill3")]
    public GameObject playerskill3;
    [Tooltip("playerskill4")]
    public GameObject playerskill4;
    [Tooltip("firePoint")]
    public Transform firePoint;
    [Tooltip("firePoint2")]
    public Transform firePoint2;

    [Tooltip("shieldPrefab")]
    public GameObject shieldPrefab;
    [Tooltip("sheildPoint")]
    public Transform sheildPoint;

    int floorState = 1;
    /// <summary>
    /// Cooldown in seconds, counted down in Update while isPressed is set.
    /// </summary>
    float cdTime = 1f;
    string curKey = "";
    /// <summary>
    /// The last key that fired a skill. Only a different key can break through the cooldown.
    /// </summary>
    string lastKey = "";

    // Update is called once per frame
    void Update()
    {
        float v = Input.GetAxis("Vertical");
        float h = Input.GetAxis("Horizontal");
        if (new Vector3(h, 0.0f, v) != Vector3.zero)
        {
            if (h != 0)
            {
                // The axes are crossed here: Horizontal moves along local forward and Vertical
                // along local left. Ceil means only a full negative input moves the other way.
                transform.Translate(Vector3.forward * Mathf.Ceil(h) * 2.0f * Time.deltaTime);
            }
            if (v != 0)
            {
                transform.Translate(Vector3.right * Mathf.Ceil(v) * -2.0f * Time.deltaTime);
            }
        }
        // After a key fires, further presses of the same key are ignored until one second has
        // passed.
        if (isPressed)
        {
            cdTime -= Time.deltaTime;
            if (cdTime<=0)
            {
                cdTime = 1f;
                isPressed = false;
            }
        }
        // Holding Q or E turns at 30 degrees per second. A fresh press also adds the 4-degree step
        // in updateKey.
        if (Input.GetKey(KeyCode.Q))
        {
            transform.Rotate(Vector3.up * -30 * Time.deltaTime);
        }
        if (Input.GetKey(KeyCode.E))
        {
            transform.Rotate(Vector3.up * 30 * Time.deltaTime);
        }
    }

    private void OnGUI()
    {
        // OnGUI can run several times per frame, once for each GUI event, so curKey reflects the
        // event being handled in that call.
        curKey = Event.current.keyCode.ToString();
        if (isPressed == false)
        {
            if (Input.anyKeyDown)
            {
                isPressed = true;
                updateKey();
                lastKey = curKey;
                print(lastKey);
            }
        }
        else
        {
            // Inside the cooldown, a different real key fires at once and restarts the one-second
            // window. For example, Z then X 0.5 seconds later fires both, but Z then Z fires once.
            if (lastKey != curKey&& curKey!="None" && Event.current.type == EventType.KeyDown)
            {
                isPressed = true;
                cdTime = 1f;
                updateKey();
                lastKey = curKey;
            }
        }
    }

    void updateKey()
    {
        switch (curKey)
        {
            case "Z":
                // Each language skill costs one item. With a count of 0 the key does nothing, and
                // curSkill stays as it was.
                if (ManagerBase<Data>.Instance.JsNum > 0)
                {
                    ManagerBase<Data>.Instance.JsNum--;
                    JS();
                    ManagerBase<Data>.Instance.curSkill = Data.skillList.Js;
                }
                break;
            case "X":
                if (ManagerBase<Data>.Instance.JavaNum > 0)
                {
                    ManagerBase<Data>.Instance.JavaNum--;
                    Java();
                    ManagerBase<Data>.Instance.curSkill = Data.skillList.Java;
                }
                break;
            case "C":
                if (ManagerBase<Data>.Instance.CsNum > 0)
                {
                    ManagerBase<Data>.Instance.CsNum--;
                    CS();
                    ManagerBase<Data>.Instance.curSkill = Data.skillList.Cs;
                }
                break;
            case "V":
                if (ManagerBase<Data>.Instance.PyNum > 0)
                {
                    ManagerBase<Data>.Instance.PyNum--;
                    Py();
                    ManagerBase<Data>.Instance.curSkill = Data.skillList.Py;
                }
                break;
            case "F":
                Fire();
                ManagerBase<Data>.Instance.curSkill= Data.skillList.F;
                break;
            case "B":
                // A battery is spent even when HP is already 3; HP goes up by one only while it is
                // below 3.
                if (ManagerBase<Data>.Instance.BatteryNum > 0)
                {
                    ManagerBase<Data>.Instance.BatteryNum--;
                    if (ManagerBase<Data>.Instance.HP<3)
                    {
                        ManagerBase<Data>.Instance.HP++;
                    }
                    
                }
                break;
            case "J":
                Shield();
                ManagerBase<Data>.Instance.curSkill = Data.skillList.Shield;
                break;
            case "Q":
                // Q and E also snap the player by 4 degrees on each accepted press.
                Vector3 left=new Vector3(0,-4f,0);
                transform.Rotate(left);
                break;
            case "E":
                Vector3 right = new Vector3(0, 4f, 0);
                transform.Rotate(right);
                break;
            default: break;
        }
    }

    void Fire()
    {
        // Bullets and skills are spawned as children of bulletPoint, so they start at that point's
        // pose and inherit its later movement.
        Instantiate(bulletPrefab, bulletPoint.transform);
    }

    void Shield()
    {
        Instantiate(shieldPrefab, sheildPoint);
    }

    void JS()
    {
        Instantiate(playerskill1, bulletPoint.transform);
    }

    void Java()
    {
        Instantiate(playerskill2, bulletPoint.transform);
    }

    void CS()
    {
        Instantiate(playerskill3, bulletPoint.transform);
    }

    void Py()
    {
        Instantiate(playerskill4, bulletPoint.transform);
    }
}
