/*
 * Shows the controlled car's current speed, truncated to an integer, in the attached GUIText, with
 * a font size chosen once from the screen width.
 */
using UnityEngine;

public class Speedometr : MonoBehaviour {

    public JControlledCar jCar;
	
	void Start () {
        if (Screen.width < 800)
        {
            guiText.fontSize = 15;
        }
        else if (Screen.width < 1200)
        {
            guiText.fontSize = 25;
        }
        else if (Screen.width < 1500)
        {
            guiText.fontSize = 35;
        }
        else
        {
            guiText.fontSize = 50;
        }
	} 
	
	void OnGUI () 
    {
        guiText.text = "KM/H: " + (int)jCar.CurrentSpeed;
	}
}
