/*
 * Draws the main menu with immediate-mode GUI, and because of ExecuteInEditMode this code also
 * runs in the editor. Start builds one GUIStyle per button from the textures, using saved
 * PlayerPrefs flags to choose normal or greyed-out art for levels 2 and 3. OnGUI then lays out and
 * handles the buttons on every GUI event. Picking a level stores its number under "CurrentLevel"
 * and loads LoadingGame, while the exit button and Escape load the Exit scene.
 */
using UnityEngine;
[ExecuteInEditMode]
public class MainMenuControl : MonoBehaviour {

    public Texture2D btnMore , btnMore_pressed;
    public Texture2D btnExit, btnExit_pressed;
    public Texture2D btnLevel1 , btnLevel1_pressed;
    public Texture2D btnLevel2 , btnLevel2_pressed;
    public Texture2D btnLevel3 , btnLevel3_pressed;

    public Texture2D btnLevel2_UnActive , btnLevel3_UnActive;

    /// <summary>
    /// Recomputed on every OnGUI call from the screen size, so values set in the Inspector are
    /// overwritten.
    /// </summary>
    public float fLX , fLY , fLWidth , fLHeight;
    /// <summary>
    /// Set once in Start from PlayerPrefs; they decide whether clicks on the level 2 and 3 buttons
    /// take effect.
    /// </summary>
    private bool bLevel2Active , bLevel3Active;

    GUIStyle stMore = new GUIStyle();
    GUIStyle stExit = new GUIStyle();
    GUIStyle stLevel1 = new GUIStyle();
    GUIStyle stLevel2 = new GUIStyle();
    GUIStyle stLevel3 = new GUIStyle();

    public Leadbolt LB;
	
	void Start () {
        LB.CallLB(); //Leadbolt
		stMore.active.background = btnMore_pressed;
        stMore.hover.background = btnMore;
        stMore.normal.background = btnMore;

        stExit.active.background = btnExit_pressed;
        stExit.hover.background = btnExit;
        stExit.normal.background = btnExit;

        stLevel1.active.background = btnLevel1_pressed;
        stLevel1.hover.background = btnLevel1;
        stLevel1.normal.background = btnLevel1;

        // A level counts as unlocked only when its key exists and holds exactly 1; any other
        // stored value keeps it locked.
        if (PlayerPrefs.HasKey("Level2") && PlayerPrefs.GetInt("Level2") == 1)
        {
            stLevel2.active.background = btnLevel2_pressed;
            stLevel2.hover.background = btnLevel2;
            stLevel2.normal.background = btnLevel2;
            bLevel2Active = true;
        }
        else
        {
            stLevel2.active.background = btnLevel2_UnActive;
            stLevel2.hover.background = btnLevel2_UnActive;
            stLevel2.normal.background = btnLevel2_UnActive;
            bLevel2Active = false;
        }

        if (PlayerPrefs.HasKey("Level3") && PlayerPrefs.GetInt("Level3") == 1)
        {
            stLevel3.active.background = btnLevel3_pressed;
            stLevel3.hover.background = btnLevel3;
            stLevel3.normal.background = btnLevel3;
            bLevel3Active = true;
        }
        else
        {
            stLevel3.active.background = btnLevel3_UnActive;
            stLevel3.hover.background = btnLevel3_UnActive;
            stLevel3.normal.background = btnLevel3_UnActive;
            bLevel3Active = false;
        }
	}

    void OnGUI() {
        //... ... btnMore
        if (GUI.Button(new Rect(Screen.width * 0.22f, Screen.height * 0.85f, Screen.width * 0.55f, Screen.height / 6), "", stMore))
            { LB.CallLB();}

        //... ... btnExit
        if (GUI.Button(new Rect(Screen.width * 0.88f, Screen.height * 0.05f, Screen.width / 15f, Screen.width / 15f), "", stExit))
            { Application.LoadLevel("Exit"); }
        //Back на планшетах и мобиле
        if (Input.GetKeyDown(KeyCode.Escape))
            { Application.LoadLevel("Exit"); }

        // Row layout example: on a 1930-pixel-wide screen each button is about 351 wide, and x is
        // about 345, then 796 and 1247 after each 100-pixel gap.
        fLWidth = Screen.width / 5.5f;
        fLHeight = Screen.height / 6.3f;
        fLX = Screen.width / 5.6f;
        fLY = Screen.height / 2;

        //... ... btnLevel1
        if (GUI.Button(new Rect(fLX, fLY, fLWidth, fLHeight), "", stLevel1))
            { PlayerPrefs.SetInt("CurrentLevel", 1); Application.LoadLevel("LoadingGame"); }

        fLX += Screen.width/19.3f + fLWidth;
        //... ... btnLevel2
        if (GUI.Button(new Rect(fLX, fLY, fLWidth, fLHeight), "", stLevel2) && bLevel2Active)
            { PlayerPrefs.SetInt("CurrentLevel", 2); Application.LoadLevel("LoadingGame"); }

        fLX += Screen.width / 19.3f + fLWidth;
        //... ... btnLevel3
        if (GUI.Button(new Rect(fLX, fLY, fLWidth, fLHeight), "", stLevel3) && bLevel3Active)
            { PlayerPrefs.SetInt("CurrentLevel", 3); Application.LoadLevel("LoadingGame"); }
    }
}
