/*
 * Serializable car pose, motion and input snapshot, plus a front/back/all wheel selector enum.
 */
using UnityEngine;
using System;
  
[System.Serializable()]
public struct JCarPoint
{
	public Vector3 pos;
	public Quaternion rot;
	public Vector3 vel;
	public float accel;
	public float steer;
	public int gear;
}

public enum JWheelType
{
	Front = 1,
	Back = 2,
	 All = 3
}
