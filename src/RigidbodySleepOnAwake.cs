/*
 * Puts the rigidbody to sleep as soon as it loads, so it starts at rest.
 */
using UnityEngine;

[RequireComponent (typeof (Rigidbody))]
public class RigidbodySleepOnAwake : MonoBehaviour
{
	public void Awake()
	{
		rigidbody.Sleep();
	}
}
