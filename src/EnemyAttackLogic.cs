/*
 * Moves an enemy projectile along its local z axis and, on touching the Player, plays a hit sound,
 * takes one HP from the Data singleton and spawns a short explosion.
 */
using UnityEngine;

public class EnemyAttackLogic : MonoBehaviour
{
    [Tooltip("speed")]
    public float speed = 1f;
    [Tooltip("lifetime")]
    public float lifetime = 3f;
    public GameObject explosionEffect;
    
    
    public AudioClip hit;
    public AudioClip fire;
    public AudioSource playSound;
    // Start is called before the first frame update
    void Start()
    {
        // Removes the projectile after lifetime seconds if it hits nothing.
        Invoke("SelfDestroy2",lifetime);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(0, 0, speed * Time.deltaTime, Space.Self);
    }

    private void OnTriggerEnter(Collider other)
    {
        
        float startTime = 0f;
        float holdTime = 300f;
        playSound = GetComponent<AudioSource>();


        if (other.tag == "Player")
        {
            playSound.PlayOneShot(hit);
            ManagerBase<Data>.Instance.HP--;
            GameObject explosionClone = Instantiate(explosionEffect, null);
            explosionClone.transform.position = transform.position;
            Destroy(explosionClone,2);
            for (float time = startTime; time <= holdTime; time +=Time.deltaTime)
            {
            }
            // Destruction waits for the hit clip's length, since the sound plays from this
            // object's AudioSource.
            Destroy(gameObject,hit.length);
        }
        
    }

    
    private void SelfDestroy2() {
        Destroy(gameObject);
    }
    
}
