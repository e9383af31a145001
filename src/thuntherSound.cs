/*
 * Plays the attached AudioSource each time SuondThunther is called.
 */
using UnityEngine;

public class thuntherSound : MonoBehaviour {

	AudioSource m_audio;

	void Start () {
		m_audio = GetComponent<AudioSource>();
	}

	void Update () {
	
	}

	public void SuondThunther(){
		m_audio.Play();
	}
}
