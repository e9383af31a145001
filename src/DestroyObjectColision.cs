/*
 * Gives a hazard a fuse. After three seconds of scaled game time, on touching the Player-tagged
 * object, or once it drops below height 0.1, it shows its explosion effect and destroys itself
 * half a second later. A touch also plays the damage clip, takes m_vidas (one) from the
 * interface's lives and starts the player's damage animation.
 */
using UnityEngine;

public class DestroyObjectColision : MonoBehaviour
{
    public GameObject m_fxExplosion;
    [Space(5)]
    public AudioClip m_audioDamage;

    private float m_cont;
    private bool m_touchPlayer;
    private GameObject m_interfaz;
    private GameObject m_player;
    private AudioSource m_audio;
    private int m_vidas = 1;
    // Start is called before the first frame update
    void Start()
    {
        m_player = GameObject.FindGameObjectWithTag("Player");
        m_audio = GetComponent<AudioSource>();
        m_interfaz = GameObject.FindGameObjectWithTag("interfaz");

        m_cont = 0;
        m_touchPlayer = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameObject == null)
        {
            return;
        }

        // Accumulates scaled seconds, so the threshold of 3 below means three seconds of game
        // time.
        m_cont = m_cont + 1 * Time.deltaTime;
        if (m_cont >= 3 || m_touchPlayer)
        {
            // Detaching first keeps the effect alive, because destroying this object also destroys
            // its children.
            m_fxExplosion.transform.parent = null;
            m_fxExplosion.SetActive(true);
            Destroy(gameObject, 0.5f);
        }
        if (transform.position.y < 0.1f)
        {
            m_fxExplosion.transform.parent = null;
            m_fxExplosion.SetActive(true);
            Destroy(gameObject, 0.5f);
        }
    }

    // Detectar colision del objeto que tiene un collider en modo trigger
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            m_touchPlayer = true;
            m_audio.clip = m_audioDamage;
            m_audio.Play();
            m_interfaz.GetComponent<InterfacePrincipal>().RestarVidas(m_vidas);
            m_player.GetComponent<PlayerHealt>().AnimDamagePlayerOn();
        }
    }
}
