/*
 * Deactivates its GameObject m_tempDestroyThisGameObject seconds after each enable, rather than
 * destroying it.
 */
using UnityEngine;
using System.Collections;

public class DestroyThisGameObject : MonoBehaviour
{
    [Space(5)]
    [TextArea(2, 4)]
    public string Descripcion;
    [Space(5)]
    public float m_tempDestroyThisGameObject;

    void OnEnable()
    {
        // Restarts on every enable; deactivation stops the coroutine, so no timer carries over.
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {

        yield return new WaitForSeconds(m_tempDestroyThisGameObject);

        gameObject.SetActive(false);
    }

}
