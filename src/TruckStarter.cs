using UnityEngine;

/// <summary>
/// Holds the truck in place with its joint until removeLink, then drives it forward along +z until
/// the level pauses or ends.
/// </summary>
public class TruckStarter : MonoBehaviour {
	public float speed = 15f;
	bool driving;
	
	public void removeLink(){
		Destroy(GetComponent<FixedJoint>());
		driving=true;
	}
	
	void FixedUpdate () {
		if(!driving){
			return;
		}
		if(GameController.gamepaused){
			rigidbody.velocity=Vector3.zero;
		}
		else{
			rigidbody.velocity=new Vector3(0,0,speed);
		}
	}
}
