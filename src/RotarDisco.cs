/*
 * Rotates the object about its local axes at per-axis speeds given in degrees per second.
 */
using UnityEngine;

public class RotarDisco : MonoBehaviour {

	public float m_speedX;

	public float m_speedY;

	public float m_speedZ;


	void Start () {
	
	}
	
	void Update () {
		transform.Rotate(m_speedX * Time.deltaTime,m_speedY * Time.deltaTime,m_speedZ * Time.deltaTime);
	}
}
