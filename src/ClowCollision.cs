/*
 * When a Player-tagged object hits this one, destroys it, lowers the shared score by one, and
 * hides this renderer while showing clowcat.
 */
using UnityEngine;

public class ClowCollision : MonoBehaviour {

	bool catchcat;
	public GameObject clow;
	public GameObject clowcat;
	// Use this for initialization
	void Start () {
		catchcat = false;
		renderer.enabled = true;
		clowcat.renderer.enabled = false;
	}
	void OnCollisionEnter2D (Collision2D collision){
		// catchcat limits this to the first such hit.
		if (collision.gameObject.tag == "Player" && !catchcat) {
			catchcat = true;
			Point.Count--;
			Destroy(collision.gameObject);
			renderer.enabled = false;
			clowcat.renderer.enabled = true;
		}
	}
}
