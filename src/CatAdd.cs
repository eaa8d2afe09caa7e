/*
 * On each click, plays the attached sound and spawns one object at (0,-4,0) with Prefab's
 * rotation: Prefab itself eight times in thirteen, otherwise Red, Blue, Green, Yellow or Aflo.
 */
using UnityEngine;

public class CatAdd : MonoBehaviour {
	public GameObject Prefab;
	public GameObject Red;
	public GameObject Green;
	public GameObject Blue;
	public GameObject Yellow;
	public GameObject Aflo;
	int num;
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)){
			audio.Play ();
			// The integer Range excludes 13, giving 0 to 12: values 0 to 7 pick Prefab, and 8 to
			// 12 each pick one variant.
			num = Random.Range(0,13);
			if(num <=7){
			Instantiate(Prefab, new Vector3(0f,-4f,0f),Prefab.transform.rotation);
			}
			if(num == 8){
				Instantiate(Red, new Vector3(0f, -4f, 0f),Prefab.transform.rotation);
			}
			if(num == 9){
				Instantiate(Blue,new Vector3(0f,-4f,0f),Prefab.transform.rotation);
			}
			if(num == 10){
				Instantiate(Green,new Vector3(0f,-4f,0f),Prefab.transform.rotation);
			}
			if(num == 11){
				Instantiate(Yellow,new Vector3(0f,-4f,0f),Prefab.transform.rotation);
			}
			if(num == 12){
				Instantiate(Aflo,new Vector3(0f,-4f,0f),Prefab.transform.rotation);
			}
		}
	}
}
