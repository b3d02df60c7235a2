/*
 * The game's on-screen touch button: pressed while it is active and a touch is held over its
 * texture. PausedGameControl turns it off while the game is paused.
 */
using UnityEngine;

public class Button : MonoBehaviour {

    public bool bIsActive = true;

    public bool IsPressed()
    {
        return bIsActive && Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition);
    }
}
