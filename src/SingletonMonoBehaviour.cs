/*
 * Lazily finds and caches the scene's object of type T as Instance, and logs an error when none
 * exists.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {
    
	
	static T instance;

	public static T Instance {
		get {
			// 見つからない時のみ検索
			if (instance == null) {
				instance = (T)FindObjectOfType (typeof(T));

				// 見つからなかったらエラーを吐く
				if (instance == null) {
					Debug.LogError (typeof(T) + "is nothing");
				}
				
			}

			// 存在すればインスタンスを返す
			return instance;
		
		}
	}
}
