using UnityEngine;

/// <summary>
/// On touching the object named "Player", drops HP to zero and destroys this object.
/// </summary>
public class range_skill_trigger : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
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
