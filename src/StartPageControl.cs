/*
 * Start and exit buttons for the title page: after Start is clicked, each frame shows the
 * introduction object and advances timer.
 */
using UnityEngine;
using UnityEngine.UI;
public class StartPageControl : MonoBehaviour
{
    public GameObject introduction;
    public float holdTime;
    private bool isStartTime = false;
    private float timer;

    // Update is called once per frame
    void Update()
    {
        if (isStartTime)
        {
            timer += Time.deltaTime;
            introduction.SetActive(true);
        }
    }

    public void StartOnClick()
    {
        isStartTime = true;
    }
    public void ExitOnClick()
    {
        Application.Quit();
    }
}
