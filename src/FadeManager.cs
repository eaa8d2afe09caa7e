/*
 * Keeps one fade overlay alive across scene loads. LoadLevel starts a coroutine that raises the
 * overlay's alpha from 0 to 1 over interval seconds, loads the scene, then lowers the alpha back
 * to 0. OnGUI draws the overlay only while that fade is running.
 */
using System.Collections;
using UnityEngine;

public class FadeManager : SingletonMonoBehaviour<FadeManager> {

	Texture2D blackTexture;
	float fadeAlpha;
	bool isFading;

	public void Awake ()
	{
		// Any second FadeManager component removes itself, so only the one that Instance returns
		// survives loads.
		if ( this != Instance )
		{
			Destroy( this );
			return;
		}
		
		DontDestroyOnLoad( this.gameObject );

		//フェードパネル用のテクスチャを作成
		blackTexture = new Texture2D (32, 32, TextureFormat.RGB24, false);
		blackTexture.ReadPixels (new Rect (0, 0, 32, 32), 0, 0, false);
		blackTexture.SetPixel (0, 0, Color.white);
		blackTexture.Apply ();

	}

	public void OnGUI ()
	{
		if (!isFading)
		{
			return;
		}
		GUI.color = new Color (0, 0, 0, fadeAlpha);
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blackTexture);
		
	}

	public void LoadLevel (string scene, float interval)
	{
		StartCoroutine (TransScene (scene, interval));
	}

	IEnumerator TransScene (string scene, float interval)
	{
		isFading = true;

		float time = 0f;
		while (time <= interval) 
		{
			// Alpha follows elapsed time, so with interval 1 at 60 fps it rises by about 1/60 per
			// frame.
			fadeAlpha = Mathf.Lerp( 0f, 1f, time / interval);
			time += Time.deltaTime;
			yield return 0;
		}

		Application.LoadLevel (scene);

		time = 0f;
		while (time <= interval) 
		{
			fadeAlpha = Mathf.Lerp( 1f, 0f, time / interval);
			time += Time.deltaTime;
			yield return 0;
		}
		isFading = false;
	}
	}
