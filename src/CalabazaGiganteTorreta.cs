/*
 * Turret that faces the object tagged "TargetPumpkingBig" whenever it is within 10 units and fires
 * a bullet from m_target once m_contar reaches 3. Only ContAnimacion advances the counter, and
 * each shot resets it to 0.
 */
using UnityEngine;

public class CalabazaGiganteTorreta : MonoBehaviour
{



    private GameObject m_player;
   
    public float m_disPlayer;
    private Rigidbody m_clonBullet;
    public float m_speed;
    public int m_contar;
    public Transform m_target;
    public Rigidbody m_bullet;
   
  

    
    void Start()
    {

    }

    // Update is called once per frame
     void Update()
    {


        // Looked up every frame, so a replaced target object is picked up.
        m_player = GameObject.FindGameObjectWithTag("TargetPumpkingBig");
        m_disPlayer = Vector3.Distance(this.transform.position, m_player.transform.position);


        if (m_disPlayer < 10)
        {
            Vector3 targetDirection = m_player.transform.position - this.transform.position;

            this.transform.rotation = Quaternion.LookRotation(targetDirection);


            // The counter keeps growing while out of range, so a turret with m_contar at 3 or more
            // fires on the first frame its target comes within range.
            if (m_contar >= 3)
            {
                m_clonBullet = Instantiate(m_bullet, m_target.position, m_target.rotation);
                // Uses the default force mode, so launch speed scales with m_speed and the
                // bullet's mass.
                m_clonBullet.AddForce(m_target.forward * m_speed);
                m_contar = 0;
            }
        }
    

    }


    public void ContAnimacion()
    {
        m_contar = m_contar + 1;
    }

}
