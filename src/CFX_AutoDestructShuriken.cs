/*
 * Watches a particle system and removes its object once every particle, child systems included,
 * has died.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
	// If set to false not only the particle component,
	// but also the entire game object will be destroyed
	public bool OnlyDeactivate;

	void OnEnable()
	{
		// Runs again on each enable, so a deactivated object that is reused gets watched again.
		StartCoroutine("CheckIfAlive");
	}

	IEnumerator CheckIfAlive()
	{
		while(true)
		{
			// Checks only every half second, so removal can lag the last particle by up to 0.5 s.
			yield return new WaitForSeconds(0.5f);
			if(!particleSystem.IsAlive(true))
			{
				if(OnlyDeactivate)
				{
					this.gameObject.SetActive(false);
				}
				else
					GameObject.Destroy(this.gameObject);
				// Ends the loop so nothing runs after the object is gone or disabled.
				break;
			}
		}
	}
}
