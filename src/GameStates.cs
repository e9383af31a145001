/*
 * Each frame, it saves the score read from the object tagged interfaz as the level score and
 * raises the saved maximum when that score is beaten.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameStates : MonoBehaviour
{
    public int m_puntosObtenido;
    public int m_puntosLogrado;
	public int m_puntosTotal;
    private GameObject m_interfaz;
    private GameObject m_menuGame;

    // Use this for initialization
    void Start()
    {
        m_interfaz = GameObject.FindGameObjectWithTag("interfaz");
		// When no maximum has been saved, the field keeps its Inspector value.
		m_puntosTotal = PlayerPrefs.GetInt("PrefsPuntosMax", m_puntosTotal);

	}

    // Update is called once per frame
    void Update()
    {
        // This runs before the new score is read, so it compares the previous frame's score.
        OperacionPuntos();
        m_puntosLogrado = m_interfaz.GetComponent<InterfacePrincipal>().m_sumapuntos;
        PlayerPrefs.SetInt("PrefsPuntosLevel", m_puntosLogrado);


    }
	public void OperacionPuntos()
	{
		m_puntosObtenido = m_puntosLogrado;
		if (m_puntosObtenido > m_puntosTotal) 
		{
			m_puntosTotal = m_puntosObtenido;
			PlayerPrefs.SetInt("PrefsPuntosMax", m_puntosTotal);

		}

	}
}
