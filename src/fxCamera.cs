/*
 * Each frame rotates 0.3 degrees about local x and then straight back, a net turn of zero.
 */
using UnityEngine;

public class fxCamera : MonoBehaviour {
	
	Vector3 m_transformpos;

	Quaternion m_transformrot;

	void Start () {
		m_transformpos = transform.position;
		m_transformrot = transform.rotation;
	}

	void Update () {
		transform.Rotate(0.3f,0,0);
		transform.Rotate(-0.3f,0,0);
	}
}
