using System.Collections;
using UnityEngine;

/// <summary>
/// A coin launched upward with a random impulse between 6 and 8. Touching the player adds 5
/// seconds.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class LanzarMonedas : MonoBehaviour
{
    public float m_fuerza;
    private BoxCollider m_boxCollider;
    private AudioSource m_audio;
    private Rigidbody m_rigidbody;
    private GameObject m_interfaz;
    private int m_sumatime = 5;
    private Renderer m_renderer;
    // Start is called before the first frame update
    void Start()
    {
        m_boxCollider = GetComponent<BoxCollider>();
        m_audio = GetComponent<AudioSource>();
        m_renderer = GetComponent<Renderer>();

        m_fuerza = Random.Range(6f, 8f);
        m_rigidbody = GetComponent<Rigidbody>();
        if (gameObject != null)
        {
            this.StartCoroutine("BotarMonedas");
            m_rigidbody.AddForce(Vector3.up * m_fuerza, ForceMode.Impulse);
            m_interfaz = GameObject.FindGameObjectWithTag("interfaz");
        }
    }

    // Detectar colision del objeto que tiene un collider en modo trigger
    void OnTriggerEnter(Collider other)
    {
        // Si detectamos que el collider que tiene mi objeto es un trigger lo destruimos
        if (other.gameObject.tag == "Player")
        {
            // Removing the body and hiding the renderer lets the pickup sound play out during the
            // 0.3 s before destruction.
            m_boxCollider.isTrigger = false;
            Destroy(m_rigidbody);
            m_interfaz.GetComponent<InterfacePrincipal>().SumarTime(m_sumatime);
            m_audio.Play();
            m_renderer.enabled = false;
            Destroy(gameObject, 0.3f);
        }
    }

    #region BOTAR MONEDAS
    /// <summary>
    /// After 2 seconds, a coin still above height 0.3 loses its physics and is placed at 0.3.
    /// </summary>
    private IEnumerator BotarMonedas()
    {
        yield return new WaitForSeconds(2);
        if (transform.position.y > 0.3f)
        {
            Destroy(m_rigidbody);
            transform.position = new Vector3(transform.position.x, 0.3f, transform.position.z);
        }
    }
    #endregion
}
