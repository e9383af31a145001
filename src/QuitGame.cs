/*
 * Quits on Escape, and on every frame while Input.backButtonLeavesApp is true; the public handlers
 * quit or load the scene at build index 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitGame : MonoBehaviour {

	[Space(5)]
	[TextArea(2, 4)]
	public string Descripcion;

	void Start () {
	
	}
	
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			Application.Quit();
		}
		if (Input.backButtonLeavesApp) { Application.Quit(); }
	}

	public void Quit(){
		Application.Quit();
	}

	public void NivelInicio(){
		SceneManager.LoadScene(1);
	}
}
