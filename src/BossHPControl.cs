/*
 * Drives four boss health sliders from the Data singleton, scaling each part's HP by 100.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossHPControl : MonoBehaviour
{
    public Slider JsBar;
    public Slider JavaBar;
    public Slider CsBar;
    public Slider PyBar;

    private float Max_BossHP = 100;
    // Start is called before the first frame update
    void Start()
    {
        JsBar.value = 10;
        JavaBar.value = 10;
        CsBar.value = 10;
        PyBar.value = 10;
    }

    // Update is called once per frame
    void Update()
    {
            // These writes replace the Start values every frame; a JsHP of 65 gives a slider value
            // of 0.65.
            JsBar.value = ManagerBase<Data>.Instance.JsHP / Max_BossHP;
            JavaBar.value = ManagerBase<Data>.Instance.JavaHP / Max_BossHP;
            CsBar.value = ManagerBase<Data>.Instance.CsHP / Max_BossHP;
            PyBar.value = ManagerBase<Data>.Instance.PyHP / Max_BossHP;
    }
}
