/*
 * Spins its object 4 degrees about local z every frame, so speed depends on frame rate.
 */
using UnityEngine;

public class WheelRotater : MonoBehaviour 
{
	Vector3 speed = new Vector3(0f,0f,4f);	
	void Start () {
	}
	
	void Update () {
	   transform.Rotate(speed);
	}
}
