/*
 * Hides the fire and move buttons while this component is enabled and shows them again when it is
 * disabled, so both references must be assigned.
 */
using UnityEngine;

public class OcultarBotones : MonoBehaviour {

	[Space(5)]
	[TextArea(2, 4)]
	public string Descripcion;

	[Space(5)]
	[Header("Boton de disparo Player")]
	public GameObject m_botonDisparo;

	[Space(5)]
	[Header("Boton de mover Player")]
	public GameObject m_botonMovimiento;

	void OnEnable() {
		m_botonDisparo.SetActive(false);
		m_botonMovimiento.SetActive(false);
	}

	void OnDisable() {
		m_botonDisparo.SetActive(true);
		m_botonMovimiento.SetActive(true);
	}
}
