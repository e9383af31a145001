/*
 * Stops the attached particle system, including its children, once effectDuration seconds have
 * passed since the object was enabled.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration = 2.5f;
	private float cachedDuration;

	void OnEnable()
	{
		cachedDuration = effectDuration;
	}

	void Update()
	{
		// A duration of zero or less never stops the effect.
		if (cachedDuration > 0)
		{
			cachedDuration -= Time.deltaTime;

			if (cachedDuration <= 0)
			{
				GetComponent<ParticleSystem>().Stop(true);
				var translator = gameObject.GetComponent<CFX_Demo_Translate>();
				if (translator != null)
					translator.enabled = false;
			}
		}
	}
}
