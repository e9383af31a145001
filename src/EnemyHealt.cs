/*
 * Tracks an enemy's hit points and turns its death into score, effects and removal. Other scripts
 * call Damage, which subtracts from m_maxHealt and spawns a hit effect. Each frame, DestroyEnemy
 * checks for health at or below zero and runs the death sequence. Death adds one point, and one
 * kill toward an extra life, on the interface. It then hides the active model, disables the
 * collider and NavMeshAgent, releases the effect objects and destroys the enemy after 0.3 seconds.
 */
using UnityEngine;

public class EnemyHealt : MonoBehaviour
{
    #region VARIABLES

    [Space(5)]
    [TextArea(2, 4)]
    public string Descripcion;

    [Space(5)]
    public int m_maxHealt;

    [Space(5)]
    public GameObject m_enemyExplosion;
    [Space(5)]
    public GameObject m_fxexplosion;
    [Space(5)]
    public GameObject m_timer;

    [Space(5)]
    public GameObject m_Attack;

    [Space(5)]
    public Transform m_fxTarget;
    [Space(5)]
    public GameObject m_fxDamage;

    [Space(5)]
    public GameObject m_enemyActive;
    /// <summary>
    /// Set on death so the rewards and effects happen only once, although Update keeps running
    /// during the 0.3-second destroy delay.
    /// </summary>
    private bool m_eliminado = false;
    private int m_restaVidas;

    private GameObject m_player;
    private GameObject m_interfaz;
    private UnityEngine.AI.NavMeshAgent m_agent;
    private CapsuleCollider m_capsuleCollider;

    private int m_restacont = -1;
    private int m_sumapuntos = 1;
    #endregion

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        m_interfaz = GameObject.FindGameObjectWithTag("interfaz");
        m_player = GameObject.FindGameObjectWithTag("Player");
        m_capsuleCollider = GetComponent<CapsuleCollider>();
        m_agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        DestroyEnemy();
    }

    #region DESTRUIR ENEMIGO
    private void DestroyEnemy()
    {
        if (m_maxHealt <= 0 && !m_eliminado)
        {
            m_eliminado = true;
            m_interfaz.GetComponent<InterfacePrincipal>().SumaPuntos(m_sumapuntos);
            m_interfaz.GetComponent<InterfacePrincipal>().SumaVidas();

            m_enemyActive.SetActive(false);
            m_capsuleCollider.enabled = false;
            m_agent.enabled = false;

            FX();
            Destroy(gameObject, 0.3f);
        }
    }
    #endregion

    #region DAMAGE
    public void Damage(int m_restavidas)
    {
        m_restaVidas = m_restavidas;
        // Health can go negative, for example 2 minus 3 gives -1, and that still satisfies the <=
        // 0 check in DestroyEnemy.
        m_maxHealt = m_maxHealt - m_restaVidas;

        Instantiate(m_fxDamage, m_fxTarget.position, Quaternion.identity);
    }
    #endregion

    #region FX DESTOY
    private void FX()
    {
        // Unparented before activation so these effects survive the enemy's Destroy.
        m_enemyExplosion.transform.parent = null;
        m_timer.transform.parent = null;
        m_fxexplosion.transform.parent = null;

        m_enemyExplosion.SetActive(true);
        m_timer.SetActive(true);
        m_fxexplosion.SetActive(true);
    }
    #endregion

    #region ENEMY ATTACK
    public void AtackEnemyOn()
    {
        m_Attack.SetActive(true);
    }
    public void AtackEnemyOff()
    {
        m_Attack.SetActive(false);
    }
    #endregion
}
