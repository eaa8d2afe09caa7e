using UnityEngine;

public class Clow : MonoBehaviour {

	private float posx;
	private float posy;

	// Use this for initialization
	void Start () {
		// Height is fixed at spawn; only x changes afterwards.
		posx = transform.position.x;
		posy = transform.position.y;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves left at 5 units per second regardless of frame rate.
		posx -= 5 * Time.deltaTime;
		transform.position = new Vector2 (posx, posy);
	
	}
}
