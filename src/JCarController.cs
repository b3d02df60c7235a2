/*
 * Declares a wheel enum, where All equals Front plus Back, and a car-state struct.
 */
using UnityEngine;

public enum JWheelType { Front = 1, Back = 2, All = 3 }

public struct JCarPoint
{
    public Vector3 pos;
    public Quaternion rot;
    public Vector3 vel;
    public float accel;
    public float steer;
    public int gear;
}
