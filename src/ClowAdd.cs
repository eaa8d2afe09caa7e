using UnityEngine;

public class ClowAdd : MonoBehaviour {

	public GameObject Prefab;
	float ramy;
	int num;
	
	// Use this for initialization
	void Start () {
		num = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			// One crow spawns on every sixth tap, then the counter restarts.
			num++;
			clowburn();
		}
	}
	void clowburn(){
		if(num == 6){
		// Float Range picks a height between 0.3 and 3.5 inclusive.
		ramy = Random.Range (0.3f, 3.5f);
		Instantiate (Prefab, new Vector3 (16f, ramy, 0f), Prefab.transform.rotation);
		num = 0;
		}
	}
}
