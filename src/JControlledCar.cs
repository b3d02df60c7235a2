/*
 * The player's car: reports the speed of its rigidbody for the speedometer.
 */
using UnityEngine;

public class JControlledCar : MonoBehaviour {

    // Rigidbody speed in km/h: metres per second times 3.6.
    public float CurrentSpeed
    {
        get { return rigidbody.velocity.magnitude * 3.6f; }
    }
}
