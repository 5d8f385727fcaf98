using UnityEngine;

/// <summary>
/// Spawns AttackPrefab at firePoint2 every fireInterval seconds, starting one interval after Start.
/// </summary>
public class EnemyLogic : MonoBehaviour
{
    [Tooltip("fireInterval")]
    public float fireInterval = 0.1f;
    [Tooltip("AttackPrefab")]
    public GameObject AttackPrefab;
    [Tooltip("bulletFolder")]
    public Transform bulletFolder;
    [Tooltip("firePoint")]
    public Transform firePoint2;
    public AudioSource audioSource;
    // Start is called before the first frame update

    void Start()
    {
        // With the default 0.1, this fires ten shots a second, each playing the audio source.
        InvokeRepeating("Fire", fireInterval, fireInterval);
    }

// Update is called once per frame
    void Update()
    {

    }

    void Fire()
    {
        audioSource.Play();
        GameObject tempBullet = Instantiate(AttackPrefab, bulletFolder);
		tempBullet.transform.position = firePoint2.position;

    }
}
