/*
 * Collects a pickup when the player's car comes within 3 units: it adds one to gGUI.iGold,
 * destroys OBJDestroy at once and plays the sound.
 */
using UnityEngine;

public class StarBonus : MonoBehaviour {

    public Transform carPlayer;
    public GameObject OBJDestroy;
    public AudioSource Many;

    float Distanse;

    public GoldGUI gGUI;
	
	void Start () {
        
	}
	
	
	void Update () {
        Distanse = Vector3.Distance(transform.position, carPlayer.position);
        if (Distanse <= 3)
        {
            gGUI.iGold++;
            DestroyImmediate(OBJDestroy);
            Many.Play();
            Many.volume = 0.7f;
        }
	}
}
