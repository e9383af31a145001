/*
 * Starts loading the scene at build index 1 asynchronously as soon as the object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TransicionCarga : MonoBehaviour {
	
	void Start () {
		SceneManager.LoadSceneAsync(1);
	}

	void Update () {
		
	}
}
