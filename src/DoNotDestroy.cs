/*
 * Keeps this game object alive across later scene loads, once Start runs.
 */
using UnityEngine;

public class DoNotDestroy : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad (this.gameObject);
	}
}
