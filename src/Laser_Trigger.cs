using UnityEngine;

/// <summary>
/// Faces the player every frame. On touching the object named "Player", it drops HP to zero and
/// destroys itself.
/// </summary>
public class Laser_Trigger : MonoBehaviour
{
    private GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        // The player is looked up once, so an object tagged "Player" must exist when this starts.
        player = GameObject.FindWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(player.transform);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.name.Equals("Player"))
        {
            if (!other.name.StartsWith("Player"))
            {
                return;
            }
            ManagerBase<Data>.Instance.HP -= ManagerBase<Data>.Instance.HP;
            Destroy(gameObject);
        }
    }
}
