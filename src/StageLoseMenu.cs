/*
 * Shows a losing overlay while bIsLoseMenu is set through SetActive. Each OnGUI call then pauses
 * the game and draws a caption and fixed-pixel buttons that either restart through the LoadingGame
 * scene or open an external page.
 */
using UnityEngine;

public class StageLoseMenu : MonoBehaviour {

    private bool bIsLoseMenu;
    public PausedGameControl pGameCtrl;
	
	void Start () {
        bIsLoseMenu = false;
    }

    void Update()
    {

    }

    void OnGUI()
    {
        if (bIsLoseMenu)
        {
            pGameCtrl.SetPause();
            GUIStyle style = new GUIStyle();
            style.fontSize = 32;
            style.normal.textColor = Color.red;
            GUI.TextField(new Rect(Screen.width / 2 - 100, 30, 400, 40), "You LOOOOOSER!!! HA-HA-HA!!!", style);
            if (GUI.Button(new Rect(Screen.width / 2 - 200, 80, 400, 130), "Game"))
            {
                // Clearing the flag and unpausing before the load leaves timeScale and audio
                // running in the reloaded scene.
                bIsLoseMenu = false;
                pGameCtrl.UnPause();
                Application.LoadLevel("LoadingGame");
            }
            if (GUI.Button(new Rect(Screen.width / 2 - 200, 230, 400, 130), "More"))
            {
                Application.OpenURL("http://www.vk.com/sample_dev");
            }
        }
    }

    public void SetActive()
    {
        bIsLoseMenu = true;
    }

    public void SetUnActive()
    {
        bIsLoseMenu = false;
    }
}
