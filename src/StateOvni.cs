/*
 * Shows m_ovni while the tagged player stays inside this trigger and hides it on exit; Awake hides
 * it at the start.
 */
using UnityEngine;

public class StateOvni : MonoBehaviour {

	public GameObject m_ovni;

	GameObject m_player;

	void Awake() {
		m_player = GameObject.FindGameObjectWithTag("Player");
		m_ovni.SetActive(false);
	}

	void Update () {
	
	}

	void OnTriggerStay(Collider other){
		if(other.gameObject.tag == "Player"){
			m_ovni.SetActive(true);
		}
	}

	void OnTriggerExit(Collider other){
		if(other.gameObject.tag == "Player"){
			m_ovni.SetActive(false);
		}
	}
}
