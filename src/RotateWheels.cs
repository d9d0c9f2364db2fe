/*
 * Spins each wheel mesh about its local x axis to follow its WheelCollider's rpm.
 */
using UnityEngine;

public class RotateWheels : MonoBehaviour {
	public WheelCollider flc;
	public WheelCollider frc;
	
	public WheelCollider blc;
	public WheelCollider brc;
	
	public Transform flw;
	public Transform frw;
	public Transform blw;
	public Transform brw;
	void Start () {
	}
	
	void Update () {
		// Turns per second times 360 degrees times frame time; for example, 60 rpm at 0.02 s
		// rotates 7.2 degrees.
		flw.transform.Rotate((flc.rpm/60)*360*Time.deltaTime,0,0);
		frw.transform.Rotate((frc.rpm/60)*360*Time.deltaTime,0,0);
		blw.transform.Rotate((blc.rpm/60)*360*Time.deltaTime,0,0);
		brw.transform.Rotate((brc.rpm/60)*360*Time.deltaTime,0,0);
	}
}
