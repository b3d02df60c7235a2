/*
 * Gives a demo object a random starting orientation, then moves it along a local axis at a steady
 * speed every frame.
 */
using UnityEngine;

public class CFX3_Demo_Translate : MonoBehaviour
{
	public bool gravity = false;
	private	Vector3 			dir;
	public	float 				speed = 30;
	public  Vector3				rotation = Vector3.forward;
	public  Vector3				axis = Vector3.forward;

    
    // Use this for initialization
    void Start ()
	{
		dir = new Vector3(UnityEngine.Random.Range(0.0f, 360.0f), UnityEngine.Random.Range(0.0f, 360.0f), UnityEngine.Random.Range(0.0f, 360.0f));
		// Scales each random angle by the matching rotation component, so rotation (0,0,1)
		// randomizes only the z angle.
		dir.Scale(rotation);
		this.transform.localEulerAngles = dir;
    }
    
    
    // Update is called once per frame
    void Update ()
	{
			// Moves speed units per second in local space, so the path follows the random
			// orientation.
			transform.Translate(axis*speed*Time.deltaTime, Space.Self);
    }
}
