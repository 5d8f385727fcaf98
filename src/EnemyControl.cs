/*
 * Runs a patrolling enemy as a three-state machine: it walks between startPoint and endPoint,
 * switches to attack when the player is near and on the same floor, and after one shot returns to
 * patrol. Detection runs only from the two patrol states, so while attacking the enemy keeps
 * chasing until its fire timer runs out. A playerBullet hit or contact with the player removes
 * this script and spawns a death effect.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyControl : MonoBehaviour
{
    private NavMeshAgent agent;
    public Transform startPoint;
    public Transform endPoint;

    private GameObject player;

    private bool isInSameFloor;

    private float curTime;
    private float lastTime;
    
    public enemyState state;
    
    private int fireInterval;
    [Tooltip("AttackPrefab")]
    public GameObject AttackPrefab;
    [Tooltip("bulletFolder")]
    public Transform bulletFolder;
    [Tooltip("firePoint")]
    public Transform firePoint2;
    public GameObject deadEffect;
    // Start is called before the first frame update
    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        agent.SetDestination(startPoint.position);
        player = GameObject.FindWithTag("Player");
        curTime = Time.time;
        // Integer Random.Range excludes the upper bound, so the delay from detection to shot is 2,
        // 3 or 4 seconds.
        fireInterval = Random.Range(2, 5);
    }

    // Update is called once per frame
    void Update()
    {
        switch (state)
        {
            case enemyState.toEnd:
                ToEnd();
                break;
            case enemyState.toStart:
                ToStart();
                break;
            case enemyState.attack:
                Attack();
                break;
        }
    }

    void ToEnd()
    {
        agent.SetDestination(endPoint.position);
        // Within 1 unit the point counts as reached and the patrol turns around.
        if (Vector3.Distance(transform.position, endPoint.position) < 1)
        {
            state = enemyState.toStart;
        }

        detectPlayer();
    }

    void ToStart()
    {
        agent.SetDestination(startPoint.position);
        if (Vector3.Distance(transform.position, startPoint.position) < 1)
        {
            state = enemyState.toEnd;
        }

        detectPlayer();
    }

    void detectPlayer()
    {
        float dis = Vector3.Distance(transform.position, player.transform.position);
        // Same floor means a height difference of at most 1 unit; detection needs that and a
        // distance under 5.
        if (Mathf.Abs(transform.position.y - player.transform.position.y) <= 1)
        {
            isInSameFloor = true;
        }
        else
        {
            isInSameFloor = false;
        }

        if (dis < 5 && isInSameFloor)
        {
            transform.LookAt(player.transform);
            state = enemyState.attack;
            lastTime = Time.time;
        }
    }

    void Attack()
    {
        agent.SetDestination(player.transform.position);
        curTime = Time.time;
        // With fireInterval 3 and detection at time 20, the shot goes out on the first frame at or
        // after 23; the state then drops to toStart, where detection can start the timer again.
        if (curTime - lastTime >= fireInterval)
        {
            gameObject.SetActive(true);
            state = enemyState.toStart;
            Fire();
            lastTime = Time.time;
        }

        if (Vector3.Distance(transform.position, player.transform.position) <=0.2)
        {
            // Destroy(this) removes only this component, so the enemy object stays in the scene
            // but no longer patrols or attacks.
            Destroy(this);
            Destroy(Instantiate(deadEffect,transform),2);
            ManagerBase<Data>.Instance.HP--;
        }
    }

    void Fire()
    {
        GameObject tempBullet = Instantiate(AttackPrefab,bulletFolder);
        tempBullet.transform.position = firePoint2.position;
        tempBullet.transform.LookAt(player.transform);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "playerBullet")
        {
            Destroy(this);
            Destroy(Instantiate(deadEffect,transform.position,transform.rotation),2);
        }
    }
    
    public enum enemyState
    {
        toEnd,
        toStart,
        attack,
    }
}
