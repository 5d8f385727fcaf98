/*
 * Mirrors the four skill counts from the Data singleton into text labels every frame, and gives
 * each skill a button that toggles its info panel. Every panel is hidden in Start, and each set
 * flag records the state its next click will apply.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class skillControl : MonoBehaviour
{
    private int countJs = 0;
    private int countJava = 0;
    private int countCs = 0;
    private int countPy = 0;
    /// <summary>
    /// Each flag starts true because its panel starts hidden, so the first click opens the panel
    /// and the second closes it.
    /// </summary>
    private bool setJs = true;
    private bool setJava = true;
    private bool setCs = true;
    private bool setPy = true;
    public TextMeshProUGUI JsNum;
    public TextMeshProUGUI JavaNum;
    public TextMeshProUGUI CsNum;
    public TextMeshProUGUI PyNum;
    public GameObject JsInfoPanel;
    public GameObject JavaInfoPanel;
    public GameObject CsInfoPanel;
    public GameObject PyInfoPanel;
    // Start is called before the first frame update
    void Start()
    {
        JsNum.text = ManagerBase<Data>.Instance.JsNum.ToString();
        JavaNum.text = ManagerBase<Data>.Instance.JavaNum.ToString();
        CsNum.text = ManagerBase<Data>.Instance.CsNum.ToString();
        PyNum.text = ManagerBase<Data>.Instance.PyNum.ToString();
        JsInfoPanel.SetActive(false);
        JavaInfoPanel.SetActive(false);
        CsInfoPanel.SetActive(false);
        PyInfoPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update()   
    {
        // Refreshing every frame keeps the labels right however the counts change elsewhere.
        JsNum.text = ManagerBase<Data>.Instance.JsNum.ToString();
        JavaNum.text = ManagerBase<Data>.Instance.JavaNum.ToString();
        CsNum.text = ManagerBase<Data>.Instance.CsNum.ToString();
        PyNum.text = ManagerBase<Data>.Instance.PyNum.ToString();

    }
    public void OnClickJs()  
    {    
 
       // SetActive is given the flag before it flips, so panel state and flag stay opposite after
       // every click.
       if (setJs)
        {
             JsInfoPanel.SetActive(setJs);
             setJs = false;
        }
        else
        {
            JsInfoPanel.SetActive(setJs);
            setJs = true;
        }
      
           
        
    }
    /// <summary>
    /// Same toggle as OnClickJs, for the Java panel and its flag.
    /// </summary>
    public void OnClickJava() 
    {
        if (setJava)
        {
            JavaInfoPanel.SetActive(setJava);
            setJava = false;
        }
        else
        {
            JavaInfoPanel.SetActive(setJava);
            setJava = true;
        }
    }
    public void OnClickCs()   
    {
        if (setCs)
        {
            CsInfoPanel.SetActive(setCs);
            setCs = false;
        }
        else
        {
            CsInfoPanel.SetActive(setCs);
            setCs = true;
        }
    }
    public void OnClickPy()   
    {
        if (setPy)
        {
            PyInfoPanel.SetActive(setPy);
            setPy = false;
        }
        else
        {
            PyInfoPanel.SetActive(setPy);
            setPy = true;
        }
    }
}
