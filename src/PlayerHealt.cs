/*
 * Plays player damage feedback on request and destroys the player once the interface's
 * InterfacePrincipal reports no lives left.
 */
using UnityEngine;

public class PlayerHealt : MonoBehaviour {

	[Space(5)]
	[TextArea(2, 4)]
	public string Descripcion;

	[Space(5)]
	public GameObject m_fxataque;

	[Space(5)]
	public GameObject m_fxdestruir;

	[Space(5)]
	public GameObject m_interface;

	[Space(5)]
	public int m_contar;

	[Space(5)]
	public AudioClip m_audioDamage;

	Animator m_anim;

	AudioSource m_audio;

	Animator m_animCamera;

	InterfacePrincipal m_interfacePrincipal;

	void Awake() {
		m_interfacePrincipal = m_interface.GetComponent<InterfacePrincipal>();
		m_anim = GetComponent<Animator>();
	}

	void Start() {
		m_audio = GetComponent<AudioSource>();
	}

	void Update() {
		// At zero lives the destroy effect is unparented so it outlives the player, who is removed
		// 0.3 seconds later; this block runs again every frame until then.
		if(m_interfacePrincipal.m_sumaVidas <= 0){
			m_fxdestruir.transform.parent = null;
			m_fxdestruir.SetActive(true);
			Destroy(gameObject, 0.3f);
		}
	}

	public void AnimDamagePlayerOn() {
		m_anim.SetTrigger("damage");
		m_fxataque.SetActive(true);
		// m_contar counts the hits received.
		m_contar += 1;
	}

	public void AudioDamage() {
		m_audio.clip = m_audioDamage;
		m_audio.Play();
	}
}
