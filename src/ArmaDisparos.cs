/*
 * Fires a hitscan shot when the "ButtonDisparo" button is pressed: a ray from one unit above the
 * object along its forward axis damages the hit object's EnemyHealt, then the shot clip plays, the
 * weapon object is shown and the Shooting animator flag is set. Releasing the button clears the
 * flag and hides the weapon. Each frame the joystick's camera look-at target is moved to this
 * object's position.
 */
using UnityEngine;

public class ArmaDisparos : MonoBehaviour
{

    [Space(5)]
    public ETCJoystick m_joystick;
    [Space(5)]
    public GameObject m_weapon;
    [Space(5)]
    public LayerMask m_layer;
    [Space(5)]
    public float m_distance;
    [Space(5)]
    public float m_camviarVelocidadPlayer;
    [Space(5)]
    public AudioClip m_audioShoot;
    [Space(5)]
    public int m_restaVidasEnemy;
 

    private Animator m_anim;
    private AudioSource m_audio;
    private RaycastHit m_infoHit;
    private GameObject m_objTocado;
    private GameObject m_enemy;
    private EnemyHealt m_scriptHealt;
    private Vector3 m_forward;
    private GameObject m_camera;


    void Start()
    {
        // Start needs an object tagged "enemy" in the scene, because GetComponent is called
        // straight on the result.
        m_enemy = GameObject.FindGameObjectWithTag("enemy");
        m_scriptHealt = m_enemy.GetComponent<EnemyHealt>();

        m_audio = GetComponent<AudioSource>();
        m_anim = GetComponent<Animator>();
        // Pushes the inspector speed into the joystick, so movement speed is set here rather than
        // on the joystick.
        m_joystick.tmSpeed = m_camviarVelocidadPlayer;
        m_camera = GameObject.FindGameObjectWithTag("MainCamera");
        
    }

    // Update is called once per frame
    void Update()
    {

            m_joystick.cameraLookAt.transform.position = transform.position;
            // Cached each frame so ShooterStar always casts along the current facing.
            m_forward = transform.TransformDirection(Vector3.forward);

        if (ETCInput.GetButtonDown("ButtonDisparo"))
        {
            // A press is ignored while the previous clip is still playing, so the clip length
            // limits the rate of fire.
            if (!m_audio.isPlaying)
            {
                ShooterStar();
            }

        }

            if (ETCInput.GetButtonUp("ButtonDisparo"))
            {
                ShooterStop();
            }

    }

    public void ShooterStar() {


        // The ray starts one local-up unit above the pivot, reaches at most m_distance and only
        // hits layers in m_layer.
        if (Physics.Raycast(transform.position+transform.up, m_forward.normalized, out m_infoHit, m_distance, m_layer))
        {

            m_objTocado = m_infoHit.transform.gameObject;
            // Anything hit on m_layer must carry EnemyHealt on the transform the hit reports, or
            // this call fails.
            m_objTocado.GetComponent<EnemyHealt>().Damage(m_restaVidasEnemy);


        }

        m_audio.clip = m_audioShoot;
        m_audio.Play();
        m_weapon.SetActive(true);
        m_anim.SetBool("Shooting", true);

    }

    public void ShooterStop()
    {
        m_anim.SetBool("Shooting", false);
        m_weapon.SetActive(false);
    }
    



}
