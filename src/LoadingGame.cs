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
                AsyncOperation async1 = Application.LoadLevelAsync("Level1");
                // Yielding the operation pauses until the new scene has finished loading.
                yield return async1;
                break;
            case 2:
                AsyncOperation async2 = Application.LoadLevelAsync("Level2");
                yield return async2;
                break;
            case 3:
                AsyncOperation async3 = Application.LoadLevelAsync("Level3");
                yield return async3;
                break;
			}																				
    }		
}
