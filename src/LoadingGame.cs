/*
 * Loads the scene for the saved current level in the background as soon as this object starts.
 */
using UnityEngine;
using System.Collections;

public class LoadingGame : MonoBehaviour 
{		
	/// <summary>
	/// Start is a coroutine here, so Unity resumes it each frame until loading finishes.
	/// </summary>
	IEnumerator Start()
	{       
					
			// Maps 1, 2 and 3 to scenes Level1 to Level3; any other value loads nothing and the
			// loading scene stays.
			switch(PlayerPrefs.GetInt("CurrentLevel")){
            case 1:
                // Yielding the operation pauses until the new scene has finished loading.
                yield return Application.LoadLevelAsync("Level1");
                break;
            case 2:
                yield return Application.LoadLevelAsync("Level2");
                break;
            case 3:
                yield return Application.LoadLevelAsync("Level3");
                break;
			}																				
    }		
}
