/*
 * Keeps the first instance alive across scene loads and destroys any later copy, exposing the
 * survivor through instance.
 */
using UnityEngine;

public class SingletonTemplate : MonoBehaviour {
	protected SingletonTemplate() {
	}
	#region Singleton 
	public static SingletonTemplate instance = null;
	#endregion
	#region Event Handling
	void Awake(){
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else if (instance != this) {
			Destroy (gameObject);
		}
	}
	#endregion
}
