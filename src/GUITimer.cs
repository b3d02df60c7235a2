/*
 * Shows a value in text that another script sets, with font size chosen once from the screen
 * width.
 */
using UnityEngine;

public class GUITimer : MonoBehaviour 
{
	public float iTime;
	
	// Use this for initialization
	void Start () 
	{
		// Font size by width: below 800 gives 15, below 1200 gives 25, below 1500 gives 35, else
		// 50.
		if(Screen.width < 800)
		{
			guiText.fontSize = 15;
		}
		else
		{
			if(Screen.width < 1200)
			{
				guiText.fontSize = 25;
			}
			else
			{
				if(Screen.width < 1500)
				{
					guiText.fontSize = 35;
				}
				else
				{
					guiText.fontSize = 50;
				}
			}
		}			
	}
	
	void OnGUI () 
	{
		// Shows whatever iTime holds; Level1 writes the remaining seconds to two decimals.
		guiText.text = "Time: " + iTime.ToString();
	}
}
