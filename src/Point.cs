using UnityEngine;

public class Point : MonoBehaviour {
	/// <summary>
	/// Static, so the score survives scene loads until reset explicitly.
	/// </summary>
	public static int Count {get;set;}
	// Update is called once per frame
	void Update () {
		guiText.text = Count.ToString ();
	}
}
