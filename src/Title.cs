using UnityEngine;

public class Title : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			// Removes this script two seconds after a tap; repeated taps queue more calls.
			Invoke("Destroy",2f);
		}
	
	}
	void Destroy(){
		Destroy (this);
	}
}
