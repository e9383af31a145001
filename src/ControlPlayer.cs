/*
 * Drives the player's animation and facing from touch input. Start drops the player at a random
 * spawn point, then each frame IdlePlayer sets speed 0 when the movement control is inactive,
 * RunPlyer sets speed 0.2 and shows the water-hit object on any directional press, and
 * OrientarPlayer turns toward nearby enemies while auto-focus is on. OrientarPlayerOn and
 * OrientarPlayerOff toggle auto-focus, and IdlePlyer hides the water-hit object.
 */
using UnityEngine;

public class ControlPlayer : MonoBehaviour {

    [Space(5)]
    [TextArea(2, 4)]
    public string Descripcion;
  
    [Space(5)]
    public float m_autoFocus;
    [Space(5)]
    public GameObject m_hitWater;
   
    public Transform[] m_transformPuntos;
    
    private Vector3 m_miTrans;
    private Quaternion m_miRotation;
    private Quaternion m_newRotation;
    private Animator m_anim;
    private AudioSource m_audio;
    private InterfacePrincipal m_interfaceprincipal;
    private GameObject[] m_enemys;
    private bool m_activarAutoFocus;
    
   
	void Start () {
       
        // Random.Range(0,8) yields 0 to 7, so m_transformPuntos needs at least eight entries and
        // only the first eight are ever used.
        transform.position = m_transformPuntos[Random.Range(0,8)].position;
        m_anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {

        // Idle runs before run, so a press in the same frame overrides the speed back to 0.2.
        IdlePlayer();
        RunPlyer();
        OrientarPlayer();





    }


    public void RunPlyer()
    {
        if (ETCInput.GetAxisPressedDown("Vertical"))
        {
            m_hitWater.SetActive(true);

            m_anim.SetFloat("speed", 0.2f);
        }
        if (ETCInput.GetAxisPressedUp("Vertical"))
        {
            m_hitWater.SetActive(true);
            m_anim.SetFloat("speed", 0.2f);

        }
        if (ETCInput.GetAxisPressedLeft("Horizontal"))
        {
            m_hitWater.SetActive(true);
            m_anim.SetFloat("speed", 0.2f);

        }
        if (ETCInput.GetAxisPressedRight("Horizontal"))
        {
            m_hitWater.SetActive(true);
            m_anim.SetFloat("speed", 0.2f);

        }
      
    }

    public void IdlePlayer()
    {

        // The control name is matched exactly, including its leading space.
        if (!ETCInput.GetControlActivated(" MoverPlayer"))
        {
            m_anim.SetFloat("speed", 0f);


        }
    }
  
    public void IdlePlyer()
    {
        
        // Only this method hides m_hitWater; RunPlyer only ever shows it.
        m_hitWater.SetActive(false);

    }

    public void OrientarPlayer()
    {

        if (m_activarAutoFocus)
        {
            // The enemy list is rebuilt every frame while auto-focus is on, so spawned or removed
            // enemies are tracked.
            m_enemys = GameObject.FindGameObjectsWithTag("enemy");

             foreach (GameObject enemy in m_enemys)
            {

                float distance = Vector3.Distance(enemy.transform.position, transform.position);


                if (distance < m_autoFocus)
                {

                    Vector3 targetDirection = enemy.transform.position - transform.position;

                    // Each enemy in range overwrites the rotation, so the player faces the last
                    // one in the found array, not necessarily the nearest.
                    transform.rotation = Quaternion.LookRotation(targetDirection, Vector3.up);

                    // The line appears only in the Scene view.
                    Debug.DrawLine(transform.position, enemy.transform.position, Color.red);

                }


            }
  

        }


        



    }



    public void OrientarPlayerOn()
    {

        m_activarAutoFocus = true ;
    }

    public void OrientarPlayerOff()
    {

        m_activarAutoFocus =false;
    }

   

   
}
