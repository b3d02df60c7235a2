/*
 * Runs the in-game pause menu and also serves as the end-of-level screen. Update opens it when
 * MenuPauseBtn reports a press. While it is open, each OnGUI call pauses the game and draws four
 * stacked buttons: resume, restart through LoadingGame, LB.CallLB(), and return to MainMenu.
 * SetLevelComplete, SetLosing and SetGameComplete open the same menu but replace the resume
 * button's art with a status image and disable resuming, so only the lower buttons act.
 */
using UnityEngine;

public class _PauseMenuControl : MonoBehaviour {

    public Button MenuPauseBtn;
    public PausedGameControl pGameCtrl;
    public Texture2D btnResume, btnResume_pressed;
    public Texture2D btnRestart, btnRestart_pressed;
    public Texture2D btnMore, btnMore_pressed;
    public Texture2D btnMainMenu, btnMainMenu_pressed;
    public Texture2D tLevelComplete, tGameComplete, tLosing;
    
    private bool bIsPauseMenu , bResumeBtnActive;
    private float fX, fY, fWidth, fYHeight;

    GUIStyle stResume = new GUIStyle();
    GUIStyle stRestart = new GUIStyle();
    GUIStyle stMore = new GUIStyle();
    GUIStyle stMainMenu = new GUIStyle();

    public Leadbolt LB;

    void Start()
    {
        bIsPauseMenu = false;
        bResumeBtnActive = true;
        // Calling UnPause here clears any pause state in timeScale and the audio listener, which
        // are global and outlive scene loads.
        pGameCtrl.UnPause();

        stResume.active.background = btnResume_pressed;
        stResume.hover.background = btnResume;
        stResume.normal.background = btnResume;

        stRestart.active.background = btnRestart_pressed;
        stRestart.hover.background = btnRestart;
        stRestart.normal.background = btnRestart;

        stMore.active.background = btnMore_pressed;
        stMore.hover.background = btnMore;
        stMore.normal.background = btnMore;

        stMainMenu.active.background = btnMainMenu_pressed;
        stMainMenu.hover.background = btnMainMenu;
        stMainMenu.normal.background = btnMainMenu;

        fX = Screen.width / 2.65f;
        fWidth = Screen.width / 3.6f;
        fYHeight = Screen.height / 6.3f;
    }

    void Update()
    {
        if (MenuPauseBtn.IsPressed())
        {
            SetActive();
        }
    }

    void OnGUI()
    {
        if (bIsPauseMenu)
        {
            pGameCtrl.SetPause();
            fY = Screen.height / 10;
            // Resuming needs both a click and bResumeBtnActive; in the end-of-level modes the
            // button still draws its status image, but a click on it does nothing.
            if (GUI.Button(new Rect(fX, fY, fWidth, fYHeight), "", stResume) && bResumeBtnActive)
            {
                // The early return skips drawing the remaining buttons for this event, since the
                // menu has just closed.
                pGameCtrl.UnPause(); bIsPauseMenu = false; return;
            }
            else if (Input.GetKey(KeyCode.Escape) && bResumeBtnActive)
            { pGameCtrl.UnPause(); bIsPauseMenu = false; return; }

            fY += fYHeight + Screen.height / 40;
            if (GUI.Button(new Rect(fX, fY, fWidth, fYHeight), "", stRestart))
            { pGameCtrl.UnPause(); bIsPauseMenu = false; Application.LoadLevel("LoadingGame"); return; }

            fY += fYHeight + Screen.height / 40;
            if (GUI.Button(new Rect(fX, fY, fWidth, fYHeight), "", stMore))
                { LB.CallLB(); }

            fY += fYHeight + Screen.height / 40;
            if (GUI.Button(new Rect(fX, fY, fWidth, fYHeight), "", stMainMenu))
            {
                pGameCtrl.UnPause(); bIsPauseMenu = false; Application.LoadLevel("MainMenu");
            }
        }
    }

    public void SetActive()
    {
        if(bIsPauseMenu == false)
            bIsPauseMenu = true;
    }

    public void SetLevelComplete()
    {
        // Changing only the style backgrounds is enough to swap the image, because OnGUI reads
        // stResume on every draw.
        SetActive(); bResumeBtnActive = false;
        stResume.active.background = tLevelComplete;
        stResume.hover.background = tLevelComplete;
        stResume.normal.background = tLevelComplete;
    }

    public void SetLosing()
    {
        SetActive(); bResumeBtnActive = false;
        stResume.active.background = tLosing;
        stResume.hover.background = tLosing;
        stResume.normal.background = tLosing;
    }

    public void SetGameComplete()
    {
        SetActive(); bResumeBtnActive = false;
        stResume.active.background = tGameComplete;
        stResume.hover.background = tGameComplete;
        stResume.normal.background = tGameComplete;
    }
}
