/*
 * Opens a clicked door by playing open clips on its second and third children, then closes it
 * after four seconds. Update raycasts on each left click, and timerCount runs every frame while
 * the door is open.
 */
using UnityEngine;

public class DoorControl : MonoBehaviour
{
    Animation aniL;
    Animation aniR;
    bool isOpen;
    float lastTime;
    float curTime;
    // Start is called before the first frame update
    void Start()
    {
        // These are fetched up front so that aniL is not null when the first click checks
        // aniL.isPlaying.
        aniL = transform.GetChild(1).gameObject.GetComponent<Animation>();
        aniR = transform.GetChild(2).gameObject.GetComponent<Animation>();
        lastTime = Time.time;
        isOpen = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                // A new door opens only when no door is open and the last left clip has finished,
                // so only one door is tracked at a time.
                if (hit.collider.tag == "Door" && !aniL.isPlaying && !isOpen)
                {
                    // The animations are taken from the hit door's children rather than this
                    // object's, so the later close clips play on that same door.
                    aniL = hit.transform.GetChild(1).gameObject.GetComponent<Animation>();
                    aniL.Play("leftOpen");
                    aniR = hit.transform.GetChild(2).gameObject.GetComponent<Animation>();
                    aniR.Play("rightOpen");
                    isOpen = true;
                    lastTime = Time.time;

                }
            }
        }
        if (isOpen)
        {
            timerCount();
        }
    }

    void timerCount()
    {
        curTime = Time.time;
        // For example, a door opened at t = 10 closes on the first frame at or after t = 14.
        if (curTime-lastTime >= 4)
        {
            // isOpen is cleared even if the left clip is still playing, and in that case the close
            // clips are not played.
            isOpen = false;
            if (!aniL.isPlaying)
            {
                aniL.Play("leftClose");
                aniR.Play("rightClose");
            }
        }
    }
}
