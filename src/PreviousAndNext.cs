/*
 * Shows one prefab at a time from Prefab, stepping back with A and forward with D and wrapping at
 * both ends.
 */
using UnityEngine;

public class PreviousAndNext : MonoBehaviour {

	public GameObject[] Prefab;
	int number;
	GameObject currentInstance;
	// Use this for initialization
	void Start () {
        ChangeCurrent(0);
	}

	void OnGUI() {
		if(Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D)) {
            // OnGUI can run several times per frame, so IsPressed lets each key press change the
            // prefab only once.
            IsPressed = false;
		}

		if(!IsPressed && Input.GetKeyDown(KeyCode.A)) {
            IsPressed = true;
			ChangeCurrent(-1);
		}
		if(!IsPressed && Input.GetKeyDown(KeyCode.D)) {
            IsPressed = true;
            ChangeCurrent(1);
        }			
	}
    bool IsPressed = false;
	private void ChangeCurrent(int delta){

		number += delta;
		
		// With three prefabs, 2 + 1 wraps to 0 and 0 - 1 wraps to 2.
		if (number > Prefab.Length-1) {
			number = 0;
		} else if (number < 0) {
			number = Prefab.Length-1;
		}

		if(currentInstance!=null) {
			Destroy(currentInstance);
		}

		currentInstance = Instantiate(Prefab[number]);

	}
}
