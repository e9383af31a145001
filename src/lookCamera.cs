/*
 * Each frame turns the object to face the MainCamera-tagged object, which is looked up once in
 * Awake.
 */
using UnityEngine;

public class lookCamera : MonoBehaviour {

	[Space(5)]
	[TextArea(2, 4)]
	public string Descripcion;

	GameObject m_camera;
	
	void Awake () {
		m_camera = GameObject.FindGameObjectWithTag("MainCamera");
	}
 
	void Update () {
		transform.LookAt(m_camera.transform.position);
	}
}
