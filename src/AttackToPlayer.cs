/*
 * Damages the player on contact: when an object tagged "Player" enters this trigger, it plays the
 * damage clip, removes m_vidas lives through InterfacePrincipal and starts the player's damage and
 * camera hit animations. Awake caches the tagged camera target, player and interface objects.
 */
using UnityEngine;

public class AttackToPlayer : MonoBehaviour

{
    [Space(5)]
    [TextArea(2, 4)]
    public string Descripcion = "este objeto se activa atraves de la animacion ,el daño al Player activa todos sus aciones ,fx,anim,sonidos,variables";
   
    [Space(5)]
    public AudioClip m_audioDamage;
     [Space(5)]
       public int m_vidas;
  
  
    private AudioSource m_audio;
    
    private GameObject m_targetCamera;
    private GameObject m_interfaz;
    private GameObject m_player;
   

   void Awake() {

       // Integer Random.Range excludes the upper bound, so each hit costs 1 or 2 lives, replacing
       // any inspector value.
       m_vidas = Random.Range(1, 3);

       m_targetCamera = GameObject.FindGameObjectWithTag("CameraTarget");
       m_player = GameObject.FindGameObjectWithTag("Player");
       m_interfaz = GameObject.FindGameObjectWithTag("interfaz");


    }

    void Start()
    {
      
       m_audio = GetComponent<AudioSource>();
      
    }
    
  

    public void OnTriggerEnter(Collider other)
    {

        // Only the "Player" tag reacts, so other colliders pass through silently.
        if (other.gameObject.tag == "Player")
        {
            m_audio.PlayOneShot(m_audioDamage);
            m_interfaz.GetComponent<InterfacePrincipal>().RestarVidas(m_vidas);
            m_player.GetComponent<PlayerHealt>().AnimDamagePlayerOn();
            m_targetCamera.GetComponent<HitCamera>().AnimationCamera();
         
           

        }



    }


    
}
