/*
 * Holds back emission on all particle systems under the object until one frame after it is
 * enabled, then starts them together.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
	private ParticleSystem[] systems;

	void OnEnable ()
	{
		systems = GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem ps in systems)
		{
			ps.enableEmission = false;
		}
		StartCoroutine("WaitFrame");
	}

	IEnumerator WaitFrame()
	{
		// Waits exactly one frame before emission is turned back on.
		yield return null;
		foreach (ParticleSystem ps in systems)
		{
			ps.enableEmission = true;
			// Passing true also plays the nested child systems.
			ps.Play(true);
		}
	}
}
