/*
 * Forwards Unity's Start and per-frame Update calls to RptEngine's Rpt1, so it runs on this
 * object's lifecycle.
 */
using UnityEngine;
using RptEngine;

public class Rpt : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Rpt1.Start ();
	}
	
	// Update is called once per frame
	void Update () {
		Rpt1.Update ();
	}
}
