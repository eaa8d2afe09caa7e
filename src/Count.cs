using UnityEngine;

public class Count : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			// Every tap scores, matching the cat launched by the same tap.
			Point.Count ++;
		}
	}
}
