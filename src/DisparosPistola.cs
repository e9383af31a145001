/*
 * Performs a hitscan pistol shot. ShooterStar activates the weapon, sets Shooting, plays the clip
 * and raycasts to damage the first enemy hit. ShooterStop reverses the visual state. Start must
 * cache the AudioSource and Animator before either method is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisparosPistola : MonoBehaviour
{
    [Space(5)]
    public GameObject m_weapon;
    [Space(5)]
    public LayerMask m_layer;
    [Space(5)]
    public GameObject m_lanzador;
    [Space(5)]
    public float m_distance;
    [Space(5)]
    public AudioClip m_audioShoot;
    [Space(5)]
    public int m_restaVidasEnemy;
    private Animator m_anim;
    private AudioSource m_audio;
    private RaycastHit m_infoHit;
    private GameObject m_objTocado;

    private void Start()
    {
        m_audio = GetComponent<AudioSource>();
        m_anim = GetComponent<Animator>();
    }
    private void ShooterStar()
    {

        m_weapon.SetActive(true);
        m_anim.SetBool("Shooting", true);
        m_audio.clip = m_audioShoot;
        m_audio.Play();
        //crear la direccion del ray
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        if (Physics.Raycast(m_lanzador.transform.position, fwd, out m_infoHit, m_distance, m_layer))
            //Si me choca un elemento 

        {
            m_objTocado = m_infoHit.transform.gameObject;
            // The damage dealt is the fixed amount set in m_restaVidasEnemy.
            m_objTocado.GetComponent<EnemyHealt>().Damage(m_restaVidasEnemy);

        }

    }
    public void ShooterStop()
    {
        m_weapon.SetActive(false);
        m_anim.SetBool("Shooting", false);

    }
}
