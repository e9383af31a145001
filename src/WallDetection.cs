/*
 * Switches the joystick's followOffset between two positions depending on what a forward ray hits.
 * Each frame two raycasts of length m_distanciaRay run against different layer masks. The second
 * one runs last, so when both hit, its flags overwrite those set by the first.
 */
using UnityEngine;

public class WallDetection : MonoBehaviour {

	[Space(5)]
	[TextArea(2, 4)]
	public string Descripcion;

	public ETCJoystick m_myJoystick;

	public LayerMask m_layer;

	public LayerMask m_layerIgnorarRay;

	public float m_distanciaRay;

	public bool m_ray1;

	public bool m_ray2;

	void Awake () {
		
	}
	
	void Update () {
		DetectionEdificiosON();
		DetectionEdificiosOff();
	}

	public void DetectionEdificiosON(){
		RaycastHit m_hit;
		Vector3 m_forward = transform.TransformDirection(Vector3.forward);
		if(Physics.Raycast(transform.position, m_forward, out m_hit,m_distanciaRay,m_layer)){
			m_ray1 = true;
			m_ray2 = false;
			GameObject m_objTocado = m_hit.transform.gameObject;
			Debug.Log(m_hit.transform.gameObject.tag);
			if (m_objTocado == null){
				return;
			}else{
				if(m_objTocado.tag == "edificios" & m_ray1){
					// This offset, (0,6,-1), is 7 units nearer on z than the (0,6,-8) used when
					// the ray hits something that is not a building.
					m_myJoystick.followOffset = new Vector3(0,6,-1);
				}
			}
		}
	}

	public void DetectionEdificiosOff(){
		RaycastHit m_hit;
		Vector3 m_forward = transform.TransformDirection(Vector3.forward);
		if(Physics.Raycast(transform.position, m_forward, out m_hit,m_distanciaRay,m_layerIgnorarRay)){
			m_ray1 = false;
			m_ray2 = true;
			GameObject m_objTocado = m_hit.transform.gameObject;
			Debug.Log(m_hit.transform.gameObject.tag);
			if (m_objTocado == null){
				return;
			}else{
				if(m_objTocado.tag != "edificios" & m_ray2){
					m_myJoystick.followOffset = new Vector3(0,6,-8);
				}
			}
		}
	}
}
