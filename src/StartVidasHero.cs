/*
 * When the tagged player touches this pickup, it disables its collider, adds one life to the
 * interface's InterfacePrincipal, plays its sound and destroys itself 0.7 seconds later.
 */
using UnityEngine;

public class StartVidasHero : MonoBehaviour {

	GameObject m_interfaz;

	AudioSource m_audio;

	Renderer m_renderer;

	int m_sumavida = 1;

	void Start () {
		m_audio = GetComponent<AudioSource>();
		m_renderer = GetComponent<Renderer>();
		m_interfaz = GameObject.FindGameObjectWithTag("interfaz");
	}

	void Update () {
	}

	public void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			GetComponent<Collider>().enabled = false;
			m_interfaz.GetComponent<InterfacePrincipal>().m_sumaVidas += m_sumavida;
			m_audio.Play();
			Destroy(gameObject, 0.7f);
		}
	}
}
