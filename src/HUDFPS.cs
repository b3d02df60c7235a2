/*
 * Shows the average frame rate, recolored by speed, refreshed every updateInterval seconds.
 */
using UnityEngine;

public class HUDFPS : MonoBehaviour
{
    public float updateInterval = 0.2f;
 
	private float accum = 0; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	/// <summary>
	/// Starts at zero, so the first reading appears after a single frame.
	/// </summary>
	private float timeleft; // Left time for current interval
	
	void  Start (){
	}
	
	void  Update (){
		timeleft -= Time.deltaTime;
		// Adds this frame's rate scaled by timeScale; three frames of 0.02 s at timeScale 1 add 50
		// each, so the average is 50.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)
			float fps = accum/frames;
			guiText.text = System.String.Format("{0:F2} FPS",fps);
			
			// Below 10 shows red, 10 up to 30 yellow, 30 and above green.
			if(fps < 10)
				guiText.material.color = Color.red;
			else
			    if(fps < 30)
					guiText.material.color = Color.yellow;
				else
			    	guiText.material.color = Color.green;
			// Resets all three values so the next interval averages only its own frames.
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
