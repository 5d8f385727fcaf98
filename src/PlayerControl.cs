/*
 * Drives the player with a three-state machine (idle, walk, pickup) and turns on the light for the
 * floor the player is on. Update runs the handler for the current state and then switchLights,
 * which calls LightManager only when the floor band changes.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    Animator ani;
    PlayerState state;
    /// <summary>
    /// Holds the floor 1 to 4 from the last height check; lastFloorState starts at 0, so the first
    /// frame above height 0 always sets a light.
    /// </summary>
    int floorState;
    int lastFloorState=0;
    private void Awake()
    {
    }
    // Start is called before the first frame update
    void Start()
    {
        ani = GetComponent<Animator>();
        floorState = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // state begins as idle, the enum's zero value.
        switch (state)
        {
            case PlayerState.idle:
                idle();
                break;
            case PlayerState.walk:
                walk();
                break;
            case PlayerState.pickup:
                pickup();
                break;
            default: break;
        }
        switchLights();
    }

    void idle()
    {
        float v = Input.GetAxis("Vertical");
        float h = Input.GetAxis("Horizontal");
        if (new Vector3(h,0.0f,v)!=Vector3.zero)
        {
            state = PlayerState.walk;
        }
        // This is checked after the movement test, so Space pressed while moving still selects
        // pickup.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            state = PlayerState.pickup;
        }
        float MouseX = Input.GetAxis("Mouse X");
        // Mouse X turns the player at 50 degrees per second for each unit of axis value, in idle
        // and in walk.
        transform.Rotate(Vector3.up, MouseX * 50 * Time.deltaTime);
    }

    void walk()
    {
        ani.SetBool("IsWalk", true);
        float v = Input.GetAxis("Vertical");
        float h = Input.GetAxis("Horizontal");
        if (new Vector3(h, 0.0f, v) != Vector3.zero)
        {
            if (h!=0)
            {
                // Turning is h*0.8 degrees per frame and is not scaled by deltaTime, so the turn
                // speed depends on the frame rate.
                Vector3 r = new Vector3(0.0f, h * 0.8f, 0.0f);
                transform.Rotate(r);
            }
            if (v!=0)
            {
                // Ceil turns any forward input into 1, giving 2 units per second. Backward input
                // between -1 and 0 rounds to 0, so only a full -1 moves back at 2 units per
                // second.
                this.transform.Translate(Vector3.forward * Mathf.Ceil(v) * 2.0f * Time.deltaTime);
            }
        }
        else
        {
            ani.SetBool("IsWalk", false);
            state = PlayerState.idle;
        }
        float MouseX = Input.GetAxis("Mouse X");
        transform.Rotate(Vector3.up, MouseX * 50 * Time.deltaTime);
    }

    void pickup()
    {
        // The trigger is set on every frame spent in pickup, until layer 0's current state is no
        // longer named PickUp.
        ani.SetTrigger("Pick");
        AnimatorStateInfo info = ani.GetCurrentAnimatorStateInfo(0);
        if (!info.IsName("PickUp"))
        {
            state = PlayerState.idle;
        }
    }

    void switchLights()
    {
        float height = gameObject.transform.position.y;
        // The bands are (0,2], (2,5], (5,8] and above 8, because an earlier branch wins at 2, 5
        // and 8. For example, y = 5 gives floor 2. At a height of 0 or below, the floor is left
        // unchanged.
        if (height>0 && height <= 2)
        {
            floorState = 1;
            if (lastFloorState!=floorState)
            {
                ManagerBase<LightManager>.Instance.changeLight(floorState);
            }
        }
        else if (height >= 2 && height <= 5)
        {
            floorState = 2;
            if (lastFloorState != floorState)
            {
                ManagerBase<LightManager>.Instance.changeLight(floorState);
            }
        }
        else if (height >=5 && height <= 8)
        {
            floorState = 3;
            if (lastFloorState != floorState)
            {
                ManagerBase<LightManager>.Instance.changeLight(floorState);
            }
        }
        else if (height >= 8) 
        {
            floorState = 4;
            if (lastFloorState != floorState)
            {
                ManagerBase<LightManager>.Instance.changeLight(floorState);
            }
        }
        lastFloorState = floorState;
    }

    public enum PlayerState
    {
        idle,
        walk,
        pickup,
    }
}
