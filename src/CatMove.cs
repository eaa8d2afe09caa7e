/*
 * On the first click, pushes player toward a random high point, then removes this component so the
 * push fires once.
 */
using UnityEngine;

public class CatMove : MonoBehaviour {
	public Transform player;
	public float Speed;
	Vector3 vec;
	Vector3 nVec;
	Vector2 nVec2;
	float ram;
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			ram = Random.Range(-10,10);
			// The integer Range gives -10 to 9, so x runs from -1000 to 900 in steps of 100.
			ram *=100;
			vec = new Vector3 (ram,1000, 0);
			vec.z = 10f;
			nVec = Vector3.Normalize (vec - player.position);
			nVec2 = new Vector2 (nVec.x, nVec.y);
			player.rigidbody2D.AddForce (nVec2 * Speed);
			Destroy(this);
		}

	}
}
