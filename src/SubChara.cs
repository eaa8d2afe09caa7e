using UnityEngine;

public class SubChara : MonoBehaviour {
	private float posx;
	private float posy;
	// Use this for initialization
	void Start () {
		posx = transform.position.x;
		posy = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
			// Drifts right at 3 units per second until it hits a wall.
			posx += 3 * Time.deltaTime;
			transform.position = new Vector2 (posx, posy);
	}
	void OnCollisionEnter2D (Collision2D collision){
		if(collision.gameObject.tag == "wall") {
			Destroy (this.gameObject);
		}
	}
	
}
