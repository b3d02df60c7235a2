/*
 * Restarts the attached legacy animation whenever it stops, so it keeps looping.
 */
using UnityEngine;

public class PlayAnim : MonoBehaviour {
	
	void Update () {
        if (!animation.isPlaying)
        {
            animation.Play();
        }
	} 
}
