/*
 * Shows collected gold against the level total, with font size chosen from the screen width.
 */
using UnityEngine;

public class GoldGUI : MonoBehaviour 
{
	public int iGold;
	public int iMaxGold;
	
	private string sTxt;

	// Use this for initialization
	void Awake () 
	{
		// Uses the same width bands as GUITimer: 15, 25, 35 or 50.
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
		
		// Every level starts with zero gold shown.
		iGold = 0;
		
	    // Sets the target from the saved current level: 1 and 3 give 28, 2 gives 50; other values
	    // keep the Inspector value.
	    switch(PlayerPrefs.GetInt("CurrentLevel"))
	    {
	    case 1:
			iMaxGold = 28;
	        break;
			
	    case 2:
			iMaxGold = 50;
	        break;
			
	    case 3:
			iMaxGold = 28;
	        break;
			
		default:			
	        break;		
		}
		
		
	}
	
	void OnGUI () 
	{
		// Rebuilt every GUI pass, so changes to iGold or iMaxGold show at once.
		sTxt = "GOLD: " + iGold + " / " + iMaxGold;
		
		guiText.color = Color.yellow;
		guiText.text = sTxt;	
	}
}
