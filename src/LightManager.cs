/*
 * Switches between four floor lights by activating only the child that matches the floor number
 * PlayerControl reports.
 */
using UnityEngine;

public class LightManager : ManagerBase<LightManager>
{
    GameObject[] lights;
    int floorNum;
    // Start is called before the first frame update
    void Start()
    {
        floorNum = 4;
        lights = new GameObject[floorNum];
        for(int i = 0; i < this.transform.childCount; i++)
        {
            // The array holds four entries, so this loop expects at most four children.
            lights[i] = this.transform.GetChild(i).gameObject;
        }
        
    }

    public void changeLight(int floorNum)
    {
        foreach (var light in lights)
        {
            light.gameObject.SetActive(false);
        }
        // Floors are numbered from 1: floor 3 activates lights[2].
        lights[floorNum-1].SetActive(true);
    }
}
