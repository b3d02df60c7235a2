/*
 * Orbits the object around a center point at a steady rate, under one switch shared by every
 * instance.
 */
using UnityEngine;

public class CFX_Demo_RotateCamera : MonoBehaviour
{
	public	Transform			rotationCenter;
	public	float 				speed = 30;
	
	/// <summary>
	/// Static, so setting it false stops every orbiting camera at once.
	/// </summary>
	static public bool rotating = true;
	
	// Update is called once per frame
	void Update ()
	{
		if(rotating)
			transform.RotateAround(rotationCenter.position, Vector3.up, speed * Time.deltaTime);
	}
}
