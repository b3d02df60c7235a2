/*
 * Shows a level-complete overlay while bIsStageComplete is set, either through SetActive or
 * through the public field. While it is shown, every OnGUI call pauses the game through
 * PausedGameControl. It then draws a red caption and two buttons stacked down the screen: one
 * unpauses and loads MainMenu, the other opens an external page.
 */
using UnityEngine;

public class StageCompleteMenu : MonoBehaviour {

    public bool bIsStageComplete;
    public PausedGameControl pGameCtrl;

    public Texture2D btnMore, btnMore_pressed;
    public Texture2D btnMainMenu, btnMainMenu_pressed;

    private float fX , fY , fWidth , fYHeight;

    GUIStyle stMore = new GUIStyle();
    GUIStyle stMainMenu = new GUIStyle();
	
	void Start () {
        stMore.active.background = btnMore_pressed;
        stMore.hover.background = btnMore;
        stMore.normal.background = btnMore;

        stMainMenu.active.background = btnMainMenu_pressed;
        stMainMenu.hover.background = btnMainMenu;
        stMainMenu.normal.background = btnMainMenu;

        // Computed once in Start, so sizes follow the startup resolution; the column spans about
        // 0.377 to 0.655 of the screen width.
        fX = Screen.width / 2.65f;
        fWidth = Screen.width / 3.6f;
        fYHeight = Screen.height / 6.3f;
	}
	
	void Update () {
	
	}

    void OnGUI()
    {
        if (bIsStageComplete)
        {
            pGameCtrl.SetPause();
            GUIStyle style = new GUIStyle();
            style.fontSize = 32;
            style.normal.textColor = Color.red;
            
            fY = Screen.height / 10;
            GUI.TextField(new Rect(fX - (fWidth / 7), fY, fWidth + fWidth / 6, fYHeight), "Congratulations. Level Complete", style);
            fY += fYHeight + Screen.height / 40;
            if (GUI.Button(new Rect(fX, fY, fWidth, fYHeight), "", stMainMenu))
            {
                // timeScale is global and persists across scene loads, so it must be restored
                // before leaving.
                pGameCtrl.UnPause();
                Application.LoadLevel("MainMenu");
            }
            fY += fYHeight + Screen.height / 40;
            if (GUI.Button(new Rect(fX, fY, fWidth, fYHeight), "", stMore))
            {
                Application.OpenURL("http://www.vk.com/sample_dev");
            }
        }
    }

    public void SetActive()
    {
        bIsStageComplete = true;
    }

    public void SetUnActive()
    {
        bIsStageComplete = false;
    }
}
