/*
 * Scrolls the object left by speed units each frame, jumping it back to x -215 once it passes
 * below -407.
 */
using UnityEngine;

public class MenuCityMoment : MonoBehaviour {
	public float speed = 3f;
	private Vector3 diff = new Vector3(3,0,0);
	
	void Start () {
		diff.x = speed;
	}
	
	void Update () {
		diff.x = speed;
		transform.position -= diff;
		if(transform.position.x<-407){
			transform.position = new Vector3(-215,transform.position.y,transform.position.z);
		}
	}
}
