/*
 * Spawns the data prefab unless an object tagged Data already exists.
 */
using UnityEngine;

public class Global : MonoBehaviour
{
    public GameObject data;
    
    private void Awake() {
        if (GameObject.FindGameObjectWithTag("Data")==null) {
            Instantiate(data);
        }
    }
}
