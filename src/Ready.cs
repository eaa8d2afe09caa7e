/*
 * Shows Readygame at start, switches to Go after two seconds, and after four seconds enables
 * controller and deactivates this object. Both delays come from Invoke calls made in Update.
 */
using UnityEngine;

public class Ready : MonoBehaviour {
	public GameObject Readygame;
	public GameObject Go;
	public GameObject controller;
	// Use this for initialization
	void Start () {
		Readygame.gameObject.SetActive (true);
		Go.gameObject.SetActive (false);
		controller.gameObject.SetActive (false);
		gameObject.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		Invoke("readygame",2f);
		Invoke("delate",4f);
	}
	void readygame(){
		Readygame.gameObject.SetActive (false);
		Go.gameObject.SetActive (true);
	}
	void delate(){
		controller.gameObject.SetActive (true);
		this.gameObject.SetActive (false);
	}
}
