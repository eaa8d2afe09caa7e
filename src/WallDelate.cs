/*
 * Destroys its own game object when it collides with anything tagged wall.
 */
using UnityEngine;

public class WallDelate : MonoBehaviour {

	void OnCollisionEnter2D (Collision2D collision){
		if(collision.gameObject.tag == "wall") {
			Destroy (this.gameObject);
		}
	}
}
