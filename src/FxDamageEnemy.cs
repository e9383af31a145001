/*
 * Whenever the object is enabled, it checks the particle system every 0.1 seconds. Once the system
 * and its children have stopped, it deactivates the object if OnlyDeactivate is set and destroys
 * it otherwise.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class FxDamageEnemy : MonoBehaviour
{

    public bool OnlyDeactivate;

    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {

        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            // Passing true also counts the child particle systems.
            if (!this.GetComponent<ParticleSystem>().IsAlive(true))
            {
                if (OnlyDeactivate)
                {
                    this.gameObject.SetActive(false);
                }

                else
                {
                    GameObject.Destroy(this.gameObject);
                }
                // Ends the coroutine after one cleanup.
                break;
            }
        }
    }
}
