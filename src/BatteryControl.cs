/*
 * Keeps the HUD in step with the Data singleton: each frame it copies the battery count into a
 * label and shows up to three health icons, and a button toggles a battery info panel.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BatteryControl : MonoBehaviour
{
    public GameObject hp1;
    public GameObject hp2;
    public GameObject hp3;
    public GameObject BaInfoPanel;
    public TextMeshProUGUI txNum;
    private bool setBa = true;
    // Start is called before the first frame update
    void Start()
    {
        txNum.text = ManagerBase<Data>.Instance.BatteryNum.ToString();
        BaInfoPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        txNum.text = ManagerBase<Data>.Instance.BatteryNum.ToString();
        // Icons fill from hp1 upward, one per whole health point: HP 2 shows hp1 and hp2, and HP 0
        // or below hides all three.
        if (ManagerBase<Data>.Instance.HP >= 3)
        {
            hp1.SetActive(true);
            hp2.SetActive(true);
            hp3.SetActive(true);
        }
        else if (ManagerBase<Data>.Instance.HP >= 2 && ManagerBase<Data>.Instance.HP < 3)
        {
            hp1.SetActive(true);
            hp2.SetActive(true);
            hp3.SetActive(false);
        }
        else if (ManagerBase<Data>.Instance.HP >= 1 && ManagerBase<Data>.Instance.HP < 2)
        {
            hp1.SetActive(true);
            hp2.SetActive(false);
            hp3.SetActive(false);
        }
        else
        {
            hp1.SetActive(false);
            hp2.SetActive(false);
            hp3.SetActive(false);
        }
    }

    public void OnClickBattery()
    {
        // setBa holds the state the next click applies; it starts true to match the panel hidden
        // in Start, so the first click opens it.
        if (setBa)
        {
            BaInfoPanel.SetActive(setBa);
            setBa = false;
        }
        else
        {
            BaInfoPanel.SetActive(setBa);
            setBa = true;
        }
    }
}
