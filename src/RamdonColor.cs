/*
 * Sets the logo image to a random color every 50 frames, however much time has passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class RamdonColor : MonoBehaviour {

	public Image m_logo;

	int m_cont;

	void Start () {
	
	}
	
	void Update () {
		m_cont += 1;
		if(m_cont >= 50){
			m_cont = 0;
			m_logo.color = Random.ColorHSV();
		}
	}
}
