/*
 * Runs a boss that chases the player once closer than 10 units, fires a random attack prefab on a
 * timer, and removes each of its four parts when that part's HP in the Data singleton reaches
 * zero. Shots work as a latch: fire_or_not is cleared when a shot goes out and set again once
 * fireInterval seconds have passed. Part checks run every frame, and each part's Dead flag keeps
 * its removal and effect to one time.
 */
using UnityEngine;
using UnityEngine.AI;

public class BossSkill : MonoBehaviour
{
    public GameObject[] randomObjects;
    [Tooltip("firePoint1")]
    public Transform firePoint1;
    [Tooltip("firePoint2")]
    public Transform firePoint2;
    [Tooltip("firePoint3")]
    public Transform firePoint3;
    public bool fire_or_not = true;
    [Tooltip("fireInterval")]
    public float fireInterval = 4.0f;
    public float currentTime = 0;
    public float lastTime = 0;
    private int index;
    public float lifetime = 3;
    private NavMeshAgent agent;
    private GameObject player;
    public GameObject jsPart;
    public GameObject javaPart;
    public GameObject csPart;
    public GameObject pyPart;
    //Ai之死
    public GameObject bossDie;
    private bool CsDead;//boss死没死
    private bool JsDead;
    private bool JavaDead;
    private bool PyDead;

    private float dis;

    // Start is called before the first frame update
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
        player = GameObject.FindWithTag("Player");
        currentTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        dis = Vector3.Distance(transform.position, player.transform.position);
        if (dis < 10)
        {
            agent.SetDestination(player.transform.position);
        }

        // The first frame fires at once; with fireInterval 4 and a shot at time 10, the next comes
        // on the first frame after time 14.
        if (fire_or_not == true)
        {
            fire_or_not = false;
            Fire();
            lastTime = Time.time;
        }
        else if (fire_or_not == false)
        {
            currentTime = Time.time;
            if (currentTime - lastTime > fireInterval)
            {
                fire_or_not = true;
            }
        }
        // The death effect is parented to the scene object named JsHit and removed after 3
        // seconds; the flag stops it spawning again on later frames while HP stays at or below
        // zero.
        if (ManagerBase<Data>.Instance.JsHP <= 0 && !JsDead)
        {
            Destroy(jsPart);
            GameObject jshit = GameObject.Find("JsHit");
            Destroy(Instantiate(bossDie, jshit.transform),3f);
            JsDead = true;
        }
        if (ManagerBase<Data>.Instance.JavaHP <= 0 && !JavaDead)
        {
            Destroy(javaPart);
            GameObject javaHit = GameObject.Find("JavaHit");
            Destroy(Instantiate(bossDie, javaHit.transform),3f); 
            JavaDead = true;
        }
        if (ManagerBase<Data>.Instance.PyHP <= 0 && !PyDead)
        {
            Destroy(pyPart);
            GameObject pyHit = GameObject.Find("PyHit");
            Destroy(Instantiate(bossDie, pyHit.transform),3f); 
            PyDead = true;
        }
        if (ManagerBase<Data>.Instance.CsHP <= 0 && !CsDead)
        {
            // Unlike the other three parts, the Cs part is deactivated rather than destroyed.
            csPart.SetActive(false);
            Debug.Log(gameObject);
            GameObject csHit = GameObject.Find("CsHit");
            Destroy(Instantiate(bossDie, csHit.transform),3f); 
            CsDead = true;
        }
    }

    private void Fire()
    {
        // Integer Random.Range excludes the upper bound, so index runs from 0 to Length - 1;
        // indices above 2 match no case and that call spawns nothing.
        index = Random.Range(0, randomObjects.Length);

        switch (index)
        {
            case 0:
                Destroy(Instantiate(randomObjects[index], firePoint1.position, firePoint1.rotation), 2.5f);
                break;
            case 1:
                Destroy(Instantiate(randomObjects[index], firePoint2.position, firePoint2.rotation), 2.5f);
                break;
            case 2:
                Destroy(Instantiate(randomObjects[index], firePoint3.position, firePoint3.rotation), 2.5f);
                break;
        }
    }
}
