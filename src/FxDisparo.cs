/*
 * Deactivates its object 0.2 seconds after each time it is enabled.
 */
using UnityEngine;
using System.Collections;

public class FxDisparo : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }
    IEnumerator CheckIfAlive()
    {
        yield return new WaitForSeconds(0.2f);

        this.gameObject.SetActive(false);
    }
}
