/*
 * Draws a full-screen exit prompt with image buttons: Yes quits, No or Escape returns to the main
 * menu. Because of ExecuteInEditMode it also draws in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ExitMenuControl : MonoBehaviour 
{
	public Texture2D btnYes;
	public Texture2D btnYes_pressed;
	public Texture2D btnNo;
	public Texture2D btnNo_pressed;
	public Texture2D Sure;
	
	/// <summary>
	/// One style per button, with no text, so only the textures set in Start are shown.
	/// </summary>
	private GUIStyle stYes = new GUIStyle();
	private GUIStyle stNo = new GUIStyle();
	private GUIStyle stSure = new GUIStyle();
	

	// Use this for initialization
	void Start () 
	{
		// Yes and No show their pressed texture only while held; Sure looks the same in every
		// state.
		stYes.active.background =  btnYes_pressed;
		stYes.hover.background = 	btnYes;
		stYes.normal.background =  	btnYes;
		
		stNo.active.background =  	btnNo_pressed;
		stNo.hover.background = 	btnNo;
		stNo.normal.background =  	btnNo;
		
		stSure.active.background =  Sure;
		stSure.hover.background = 	Sure;
		stSure.normal.background =  Sure;		
	}
	

	void OnGUI ()
	{	
		// Positions and sizes are fractions of the screen; on 1000x500 Yes sits at (200,300),
		// about 263 wide and 71 high.
		if(GUI.Button( new Rect(Screen.width / 5, Screen.height * 0.6f, Screen.width / 3.8f, Screen.height/7), string.Empty, stYes))
		{
			Application.Quit();
		}
		
		// Uses the same row and size as Yes; at 1000 wide it starts near x=526, right of Yes.
		if(GUI.Button( new Rect(Screen.width / 1.9f, Screen.height * 0.6f, Screen.width / 3.8f, Screen.height/7), string.Empty, stNo))
		{
			Application.LoadLevel("MainMenu");
		}
		
		// The Sure button only shows the question image and does nothing when clicked.
		if(GUI.Button( new Rect(Screen.width / 2.9f, Screen.height * 0.4f, Screen.width / 3f, Screen.height/5), string.Empty, stSure))
		{
			
		}
		
		// Checked each OnGUI pass, so Escape works like No.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
	}
}
