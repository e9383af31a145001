/*
 * Loads the MenuInicio scene once more than eight seconds of frame time have accumulated.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PresentacionCargar : MonoBehaviour {

	public float m_timer;

	void Start () {
	
	}
	
	void Update () {
		m_timer += Time.deltaTime;
		if(m_timer > 8){
			SceneManager.LoadScene("MenuInicio");
		}
	}
}
