/*
 * Pauses and resumes the game by setting timeScale and the global audio pause, together with the
 * bIsActive flag of each listed Button.
 */
using UnityEngine;

public class PausedGameControl : MonoBehaviour {

    public bool bIsPaused;
    public Button[] btn;
	
	void Start () {
        bIsPaused = false;
    }

    public void SetPause()
    {
        bIsPaused = true;
        DeactivateButtons();
        // A timeScale of 0 stops time-scaled updates and physics; repeated calls from the menus on
        // every GUI event just reassign the same values.
        Time.timeScale = 0f;
        AudioListener.pause = true;
    }

    public void UnPause()
    {
        bIsPaused = false;
        ActivateButtons();
        Time.timeScale = 1f;
        AudioListener.pause = false;
    }

    private void DeactivateButtons()
    {
        foreach (Button button in btn)
        {
            button.bIsActive = false;
        }
    }

    private void ActivateButtons()
    {
        foreach (Button button in btn)
        {
            button.bIsActive = true;
        }
    }
	
}
