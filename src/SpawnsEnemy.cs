/*
 * Spawns enemy clones at m_target while the player stays in this trigger and spawning is allowed.
 * OnTriggerStay accumulates time and creates one enemy each time it reaches m_contadorMax. Update
 * reopens a capped wave after m_tiempoMax seconds and sets the allow flag from distance.
 * OnTriggerExit resets every counter and hides the target, and ContDestroyEnemy adds a given
 * amount to the spawn count.
 */
using UnityEngine;

public class SpawnsEnemy : MonoBehaviour {

	[Space(5)]
	[TextArea(2, 4)]
	public string Descripcion;

	[Space(5)]
	public GameObject m_enemy;

	[Space(5)]
	public int m_maxEnemys;

	[Space(5)]
	public int m_contMaxEnemys;

	[Space(5)]
	public int m_contEnemmy;

	[Space(5)]
	public float m_contadorMax;

	[Space(5)]
	public float m_contador;

	[Space(5)]
	public float m_disMax;

	[Space(5)]
	public float m_tiempo;

	[Space(5)]
	public float m_tiempoMax;

	[Space(5)]
	public GameObject m_target;

	bool m_enemyExit;

	public bool m_generaEnemigos;

	GameObject m_player;

	GameObject m_clonEnemy;

	float m_posx;

	float m_posz;

	void Awake() {
		m_player = GameObject.FindGameObjectWithTag("Player");
	}
	
	void Update () {
		// Once a wave has reached the enemy cap, and while spawning is allowed, a new wave starts
		// m_tiempoMax seconds later.
		if(m_contMaxEnemys == m_maxEnemys && m_generaEnemigos == true){
			m_tiempo += 1 * Time.deltaTime;
			if(m_tiempo >= m_tiempoMax){
				m_contEnemmy = 0;
				m_contMaxEnemys = 0;
				m_contador = 0;
				// A reset always uses a five-second spawn interval, whatever value the inspector
				// holds.
				m_contadorMax = 5;
				m_tiempo = 0;
			}
		}

		if(m_player == null){
			return;
		}

		// Spawning is allowed only while the player is at least m_disMax from this object, and
		// this is checked again every frame; if there is no player, the flag keeps its last value.
		float m_dis = Vector3.Distance(m_player.transform.position, transform.position);

		if(m_dis >= m_disMax){
			m_generaEnemigos = true;
		}else{
			m_generaEnemigos = false;
		}
	}

	public void ContDestroyEnemy(int m_enemydestroy){
		m_contEnemmy += m_enemydestroy;
	}

	public void OnTriggerStay (Collider other) {
		if(other.gameObject.tag == "Player" && m_generaEnemigos == true){
			m_target.SetActive(true);

			// Because these checks use <=, a cap of 3 allows spawns at counts 0 through 3, which
			// is four enemies.
			if(m_contEnemmy <= m_maxEnemys){
				m_contador += 1 * Time.deltaTime;
			}

			if(m_contador >= m_contadorMax){
				if(m_contEnemmy <= m_maxEnemys){
					m_clonEnemy = Instantiate(m_enemy,m_target.transform.position,Quaternion.identity);
					if(m_clonEnemy != null){
						m_contEnemmy +=1;
						m_contMaxEnemys = m_contEnemmy;
					}
					m_contador = 0;
				}
			}

			if(m_contEnemmy >= m_maxEnemys){
				m_contador = 0;
			}
		}
	}

	public void OnTriggerExit (Collider other) {
		if(other.gameObject.tag == "Player"){
			m_contEnemmy = 0;
			m_contMaxEnemys = 0;
			m_contador = 0;
			m_contadorMax = 5;
			m_target.SetActive(false);
			m_generaEnemigos = false;
		}
	}
}
