/*
 * Moves the player with WASD or the arrow keys, and fires bullets or raises shields on cooldowns
 * with sounds. Update moves the player first, then checks F and J; each action has its own ready
 * flag and a timer that refills it after interval seconds.
 */
using UnityEngine;

public class PlayerLogic : MonoBehaviour
{
    public float m_speed = 5.0f;//玩家水平移动速度
    /******child2******/
    [Tooltip("bulletPrefab")]
    public GameObject bulletPrefab;
    [Tooltip("firePoint")]
    public Transform firePoint;
    [Tooltip("shieldPrefab")]
    public GameObject shieldPrefab;
    [Tooltip("sheildPoint")]
    public Transform sheildPoint;

    public bool fire_or_not;
    public bool shield_or_not;
    public float interval = 3f;
    private float fireTimer;
    private float shieldTimer;
    /******child2******/

    public AudioSource audioSource1;
    public AudioSource audioSource2;
    void MoveControlByTranslate()//键盘事件响应
    {
        // The four keys are checked independently, so opposite keys cancel out and diagonal keys
        // combine.
        if (Input.GetKey(KeyCode.W) | Input.GetKey(KeyCode.UpArrow))//按下W键向前移动
        {
            this.transform.Translate(Vector3.forward * m_speed * Time.deltaTime);//向前移动
        }
        if (Input.GetKey(KeyCode.S) | Input.GetKey(KeyCode.DownArrow))//按下S键向后移动
        {
            this.transform.Translate(Vector3.forward * -m_speed * Time.deltaTime);//向后移动
        }
        if (Input.GetKey(KeyCode.A) | Input.GetKey(KeyCode.LeftArrow))//按下A键向左移动
        {
            this.transform.Translate(Vector3.right * -m_speed * Time.deltaTime);//向左移动
        }
        if (Input.GetKey(KeyCode.D) | Input.GetKey(KeyCode.RightArrow))//按下D键向右移动
        {
            this.transform.Translate(Vector3.right * m_speed * Time.deltaTime);//向右移动
        }


    }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        MoveControlByTranslate();

        //child2
        if (Input.GetKeyDown(KeyCode.F))
        {
            // The shot happens only when ready, then the flag clears. fire_or_not starts false
            // unless it is set in the Inspector, so the first shot waits one interval.
            if (fire_or_not)
            {
                this.fire_or_not = false;
                Fire();
                audioSource1.Play();
            }
        }
        else
        {
            // The timer advances only on frames without an F press. With interval 3 it takes a
            // little over 3 seconds of such frames to become ready again.
            if (!this.fire_or_not)
            {
                fireTimer += Time.deltaTime;
                if (fireTimer > this.interval)
                {
                    this.fire_or_not = true;
                    fireTimer = 0;
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.J))
        {
            // The shield works like firing, with its own timer and its own sound.
            if (shield_or_not)
            {
                this.shield_or_not = false;
                Shield();
                audioSource2.Play();
            }
        }
        else
        {
            if (!this.shield_or_not)
            {
                shieldTimer += Time.deltaTime;
                if (shieldTimer > this.interval)
                {
                    this.shield_or_not = true;
                    shieldTimer = 0;
                }
            }
        }

        //child2
    }
    //child2
    private void Fire()
    {
        // Bullets and shields are placed at the point's world pose without a parent, so they do
        // not follow the player afterwards.
        Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
    }
    private void Shield()
    {
        Instantiate(shieldPrefab, sheildPoint.position, sheildPoint.rotation);
    }
}
