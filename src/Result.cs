/*
 * On click, resets the shared score, fades to Title, and one second later destroys gui and this
 * object.
 */
using UnityEngine;

public class Result : MonoBehaviour {

	public GameObject gui;

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel ("Title", 1);
			Invoke ("num", 1f);
			Point.Count = 0;
		}
	}

	void num(){
		
		Destroy (gui.gameObject);
		Destroy (this.gameObject);
		
	}
} 
