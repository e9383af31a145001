// Stand-in for the effect pack's demo class: moves its object along a direction of its own.
using UnityEngine;

public class CFX_Demo_Translate : MonoBehaviour
{
    public float speed = 1;
    public Vector3 direction = Vector3.forward;

    void Update() => transform.position += transform.TransformDirection(direction) * speed * Time.deltaTime;
}
