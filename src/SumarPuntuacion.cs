/*
 * Counts the displayed score up from zero by 5 per frame to the value saved under ScoreGuardado,
 * then shows two objects three seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SumarPuntuacion : MonoBehaviour {
		
	[Space(5)]
	[TextArea(2,4)]
	public string Descripcion;

	public int m_recuperarpuntos;

	public int m_contpuntos;

	[Space(5)]
	public Text m_maxpuntos;

	[Space(5)]
	public GameObject m_inicio;

	[Space(5)]
	public GameObject m_leves;

	void Start () {
		m_recuperarpuntos = PlayerPrefs.GetInt("ScoreGuardado");
		m_leves.SetActive(false);
		m_inicio.SetActive(false);
	}
	
	void Update () {
		m_contpuntos += 5;
		if(m_contpuntos >= m_recuperarpuntos){
			m_contpuntos = m_recuperarpuntos;
			// Once the target is reached, this branch runs on every frame and starts a new Pausa
			// coroutine each time; each one activates the same objects.
			StartCoroutine("Pausa");
		}
		m_maxpuntos.text = m_contpuntos.ToString();
	}

	IEnumerator Pausa(){
		yield return new WaitForSeconds(3);
		m_leves.SetActive(true);
		m_inicio.SetActive(true);
	}

	public void RestarPuntos(){
		PlayerPrefs.SetInt("ScoreGuardado",0);
	}
}
