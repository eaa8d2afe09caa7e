/*
 * Swaps the button texture while pressed and, on press, fades into the maingame scene over one
 * second.
 */
using UnityEngine;

public class Button : MonoBehaviour {

	//マテリアルを格納する変数
	public Texture2D normal;
	public Texture2D click;
	//クリック時に呼ばれるメソッド
	void OnMouseDown(){
		guiTexture.texture = click;
		SingletonMonoBehaviour<FadeManager>.Instance.LoadLevel("maingame", 1);
		
	}
	void OnMouseUp(){
		guiTexture.texture = normal;
	}
}
