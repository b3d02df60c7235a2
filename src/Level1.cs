/*
 * Runs a timed level: counts down from fMaxLevelTime, feeds the timer and gold displays, unlocks
 * the next level when enough gold is held, and reports a loss when time runs out.
 */
using UnityEngine;

public class Level1 : MonoBehaviour
{	
	
	private float fLevelBeginTime;
	private float fLevelTime;
	
	public GoldGUI Gold;		
	public GUITimer gTimer;
	
	
	public _PauseMenuControl pMC;
	
	public int iMaxUnits;
	
	public float fMaxLevelTime;
	
	// Use this for initialization	
	void Start () 
	{
		fLevelBeginTime = Time.time;
		// Overrides the target GoldGUI picked from the saved level with this scene's iMaxUnits.
		Gold.iMaxGold = iMaxUnits;				
	}
	
	// Update is called once per frame

	void Update () 
	{
		// Remaining time is the limit minus the time since Start; it goes negative after the
		// limit.
		fLevelTime = 	fMaxLevelTime - 
						(Time.time - fLevelBeginTime);
		
		// Rounds to two decimals: 47.6544 becomes 4765.44, then 4765, then 47.65.
		gTimer.iTime = Mathf.Round(fLevelTime * 100) / 100;
		
		if(Gold.iGold >= iMaxUnits)
		{
			// Saves the unlock flag for the next level; level 3 has no next level to unlock.
			switch(PlayerPrefs.GetInt("CurrentLevel"))
		    {
		    case 1:
				PlayerPrefs.SetInt("Level2", 1);
		        break;
				
		    case 2:
				PlayerPrefs.SetInt("Level3", 1);
		        break;
						
			default:			
		        break;		
			}
			
			pMC.SetLevelComplete();
			
		}
		
		// Checked separately from the win check, so both can fire in the same frame.
		if(fLevelTime < 0)
		{	
			pMC.SetLosing();		
		}
	}		
	
	void OnGUI () 
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			// Escape opens the pause menu through the shared pause controller.
			pMC.SetActive();
		}
	}
}
