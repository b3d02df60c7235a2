/*
 * Shows the end-of-game screen while a flag is set, which SetActive and SetUnActive switch on and
 * off.
 */
using UnityEngine;

public class GameCompleteMenu : MonoBehaviour 
{
	public bool bIsGameComplete;
	
	public PausedGameControl pGameCtrl;	
		
	// Use this for initialization
	void Start () 
	{
		bIsGameComplete = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnGUI()
	{
		if(bIsGameComplete)
		{
			
			// Called on every GUI pass while the screen shows, so play stays paused.
			pGameCtrl.SetPause();							

			GUIStyle style = new GUIStyle();
			style.fontSize = 32; 
			style.normal.textColor = Color.red;
			
			// x = width/2 - 200 with width 400 centers each line; the lines and button stack at y
			// 30, 80 and 130.
			GUI.TextField(new Rect(Screen.width /2 - 200, 30, 400,40),
				"Congratulations!!! Game is complete", style);
			
			GUI.TextField(new Rect(Screen.width /2 - 200, 80, 400,40),
				"Goto More to download more games for free", style);

			
			// Opens an external web page in the device browser.
			if( GUI.Button( new Rect(Screen.width /2 - 200, 130, 400,130), "More")){
				Application.OpenURL("http://www.games.example/more");
			}
		}
	}
	
	public void SetActive()
	{
		bIsGameComplete = true;
	}
	
	public void SetUnActive()
	{
		bIsGameComplete = false;
	}
}
