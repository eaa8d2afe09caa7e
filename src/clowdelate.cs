using UnityEngine;

public class clowdelate : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Crows are removed once past x = -14, offscreen left.
		if (gameObject.transform.position.x <= -14) {
			Destroy(this.gameObject);
		}
	}
}
