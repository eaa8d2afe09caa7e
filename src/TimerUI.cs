using UnityEngine;
using System;

public class TimerUI : MonoBehaviour {
	
	private float timer;
	public float settime;
	public GameObject Cat;
	private bool end;
	public GameObject endpanel;
	
	void Start () {
		timer = settime;
		Cat.gameObject.SetActive (true);
		endpanel.gameObject.SetActive (false);
		end = false;
	}
	// Update is called once per frame
	void Update () {
		// Once expired the timer stays at 0, so time-up fires on one frame only: one fade, one load.
		if (timer <= 0.0f) { return; }
		timer -= Time.deltaTime;
		if(timer <= 0.0f) {
			this.timer = 0.0f;
			Cat.gameObject.SetActive(false);
			end = true;
			endpanel.gameObject.SetActive(true);
			TimeUp();
		}
	}
	void OnGUI(){
		// Only argument 2 is formatted, so seconds within a minute show as two digits.
		GUILayout.Box (String.Format ("{2:00}", Math.Floor (timer / 3600), Math.Floor (timer / 60), Math.Floor (timer % 60)), GUILayout.Width (200));
	}

	public void TimeUp(){
		if (end) {

			SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel ("Result", 1);

			end = false;
		}
	}

}
