/*
 * Fires the hitcamera animator trigger when AnimationCamera is called, using the Animator cached
 * in Start.
 */
using UnityEngine;

public class HitCamera : MonoBehaviour
{
    private Animator m_anim;
    // Use this for initialization
    void Start()
    {
        m_anim = GetComponent<Animator>();
    }
    public void AnimationCamera()
    {
        m_anim.SetTrigger("hitcamera");
    }
}
