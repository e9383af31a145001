/*
 * Drives an enemy along the NavMesh toward the object tagged Player, looking it up again every
 * frame. m_disMaxPlayer is the shared state: AgentNav writes the current distance to it, and
 * PerseguirPlayer, OrientarEnemy and AtacarPlayer compare it with the sight, hearing and attack
 * ranges. Those tests set the animator bools IdleEnemy and Atackenemy. A water effect object
 * follows the agent's speed.
 */
using UnityEngine;
using UnityEngine.AI;

public class MoveAgent : MonoBehaviour
{
    [Space(5f)]
    [TextArea(2 , 4)]
    public string Descripcion;

    [Space(5f)]
    public GameObject m_hitWater;

    [Space(5f)]
    private float m_campoVision;

    [Space(5f)]
    public float m_disEscucharPlayer;
    [Space(5f)]
    public float m_disViewPlayer;
    [Space(5f)]
    public float m_disMaxPlayer;
    [Space(5f)]
    public float m_disAtaque;

    [Space(5f)]
    public AnimationClip[] m_correr;
    protected AnimatorOverrideController m_animatorOverriderController;
    protected Animator m_anim;
    public int m_correrIndex;
    private float m_speedEnemy;
    private GameObject m_player;
    private NavMeshAgent m_agent;

    private Vector3 m_posicion;
    private EnemyHealt m_enemyhealt;
    private GameObject[] m_enemys;
    void Awake()
    {
        m_agent = GetComponent<NavMeshAgent>();
        m_enemyhealt = GetComponent<EnemyHealt>();
        m_agent.speed = Random.Range(2f, 3f);
        // The integer overload excludes its maximum, so the sight range is a whole number from 30
        // to 39.
        m_disViewPlayer = Random.Range(30, 40);
    }
    private void Start()
    {
        m_anim = GetComponent<Animator>();
        // Each enemy wraps the shared controller in its own override, so its walk clip can be
        // swapped without affecting other enemies.
        m_animatorOverriderController = new AnimatorOverrideController(m_anim.runtimeAnimatorController);
        m_anim.runtimeAnimatorController = m_animatorOverriderController;
        
        // Gives 0, 1 or 2, so m_correr must hold at least three clips.
        m_correrIndex = Random.Range(0, 3);
        m_animatorOverriderController["walk1_enemy"] = m_correr[m_correrIndex];
    }
    void Update()
    {
        m_player = GameObject.FindGameObjectWithTag("Player");
        // The chase test runs before AgentNav, so it uses the distance from the previous frame. On
        // the first frame it uses the inspector value.
        PerseguirPlayer();
        AgentNav();
        FxAguaRunner();
        OrientarEnemy();

        if(m_player == null)
        {
            m_agent.isStopped = true;
            m_anim.SetBool("Atackenemy", false);
            m_anim.SetBool("IdleEnemy", true);
        }

        if(m_player != null)
        {
            AtacarPlayer();
        }
    }
    public void AgentNav()
    {
        if (m_player == null || m_agent == null)
        {
            return;
        }

        m_posicion = m_player.transform.position;
        m_agent.destination = m_posicion;
        // The distance is stored here for the range checks in the other methods.
        m_disMaxPlayer = Vector3.Distance(m_posicion, transform.position);
    }
    public void PerseguirPlayer()
    {
        if (m_player == null || m_agent == null)
        {
            return;
        }

        if (m_disMaxPlayer < m_disViewPlayer)
        {
            m_agent.isStopped = false;
            m_anim.SetBool("IdleEnemy", false);           
        }
        else
        {
            m_agent.isStopped = true;
            m_anim.SetBool("IdleEnemy", true);
        }

    }
    public void OrientarEnemy()
    {
        if (m_player == null || m_agent == null)
        {
            return;
        }

        if (m_disMaxPlayer < m_disEscucharPlayer && m_player != null)
        {
            Vector3 direccion = m_player.transform.position - transform.position;
            transform.rotation = Quaternion.LookRotation(direccion);
        }
    }
    public void AtacarPlayer()
    {
        // The attack test includes the boundary (<=), while the sight test excludes it.
        if (m_disMaxPlayer <= m_disAtaque && m_player != null)
        {
            m_anim.SetBool("Atackenemy", true);            
        }
        else
        {
            m_anim.SetBool("Atackenemy" , false);
        }
    }
    public void FxAguaRunner()
    {
        if (m_hitWater == null)
        {
            return;
        }

        m_speedEnemy = m_agent.velocity.magnitude;
        // Speeds at or below 0.01 count as standing still, so the effect turns off.
        if (m_speedEnemy > 0.01f)
        {
            m_hitWater.SetActive(true);
        }
        else
        {
            m_hitWater.SetActive(false);
        }
    }
}
