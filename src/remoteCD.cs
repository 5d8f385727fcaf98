/*
 * Shows a skill cooldown: pressing keyCode starts a timer, and the child Image named fill shrinks
 * from full to empty over coldTime seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class remoteCD : MonoBehaviour
{
    public KeyCode keyCode;
    public float coldTime;

    private float timer;
    private Image fill;
    private bool isStartTime;
    // Start is called before the first frame update
    void Start()
    {
        fill = transform.Find("fill").GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(keyCode))
        {
            isStartTime = true;
        }
        if (isStartTime)
        {
            timer += Time.deltaTime;
            // With coldTime 5 and timer 2, fillAmount is 0.6; presses during the cooldown do not
            // restart it.
            fill.fillAmount = (coldTime - timer) / coldTime;
            if (timer >= coldTime)
            {
                fill.fillAmount = 0;
                timer = 0;
                isStartTime = false;
            }
        }

    }
}
