using UnityEngine;

/// <summary>
/// Hand or clue that the user drags to carry dragobj. dragobj is held by a FixedJoint that is added
/// on press and destroyed on release; drive_ready reports whether the hand has passed StartPoint on
/// z.
/// </summary>
public class HandDrag : MonoBehaviour {
	private bool mousedown;
	private Vector3 clickpoint;
	private Vector3 clickdiff;
	private float cardist;
	private Vector3 mouseworldpoint;
	private float carx;
	
	public GameObject dragobj;
	
	public int breakforce = 80000;
	private FixedJoint fj;
	private Transform startpoint;
	public bool drive_ready;
	/// <summary>
	/// Set on every press and cleared when the hand touches one of the named vehicles, so dragging
	/// stops after contact until the next press.
	/// </summary>
	private bool privatedrag;//if car attach with other ones then drag is not allowed
	
	void Start () {
		startpoint = GameObject.Find("StartPoint").transform;
		carx = transform.position.x;
	}
	
	
	//when user clicks on the hand or clue
	void OnMouseDown(){
		mousedown = true;
		//connfigure hand/clue
		if(collider!=null){
			collider.enabled = false;
			rigidbody.isKinematic = true;	
		}
		
		//geting the distance of the clue/hand from the camera
		cardist = Camera.main.transform.position.x - transform.position.x;
		
		clickpoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 
		                                                        Input.mousePosition.y,cardist));
		clickdiff = clickpoint - transform.position;
		
		// Only y and z follow the mouse; x stays locked to the starting x (carx).
		clickdiff.x = 0f;
		
		//hanlding the dragging for the tagobject
		dragobj.transform.position = transform.position;
		// Each press adds a new joint, and it is destroyed on release in Update. breakTorque is
		// set to the same value as breakForce.
		dragobj.AddComponent<FixedJoint>();
		fj = dragobj.GetComponent<FixedJoint>();
		fj.connectedBody = rigidbody;
		fj.breakForce = breakforce;
		fj.breakTorque = breakforce;
		privatedrag = true;
	}
	
	
	//when user up the mouse
	void OnMouseUp(){
		
		//configuring the hand/clue
		if(collider!=null){
			collider.enabled = true;
			rigidbody.isKinematic = false;
			rigidbody.velocity  = Vector3.zero;
		}
	}
	
	void OnCollisionEnter(Collision col){
		// Matches on exact GameObject names, so a renamed vehicle or a new one must be added to
		// this list or it will not stop the drag.
		if(col.gameObject.name=="TRUCK" || col.gameObject.name =="YELLOWVAN" ||
			col.gameObject.name =="BLUERACECAR" || col.gameObject.name == "REDCAR" ||
			col.gameObject.name == "YELLOWCAR" || col.gameObject.name =="TRACTOR" || 
			col.gameObject.name=="ORANGEVAN" || col.gameObject.name =="BLUECAR2" ||
			col.gameObject.name =="ORANGECAR" || col.gameObject.name== "LIGHTYELLOWCAR" || 
			col.gameObject.name =="REDCAR" || col.gameObject.name == "WHITECAR" || 
			col.gameObject.name =="BLUESMALLCAR" || col.gameObject.name == "YELLOWCAR" || 
			col.gameObject.name == "YELVAN"){
			privatedrag = false;
		}
	}
	
	//per frame
	void Update(){
		// Release is also handled here, so the joint is destroyed even if OnMouseUp is not called
		// on this object.
		if(Input.GetMouseButtonUp(0) && mousedown){
			mousedown = false;
			rigidbody.isKinematic = false;
			Destroy(fj);
		}
		if(mousedown && GameController.dragEnabled && privatedrag){
			//getting the distance of the clue/hand from the camera
			cardist = Camera.main.transform.position.x - transform.position.x;
			mouseworldpoint = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 
			                                                            Input.mousePosition.y,cardist));
			// Holds x fixed so the hand moves only in the y/z plane.
			mouseworldpoint.x = carx;
			transform.position = mouseworldpoint-clickdiff;
			rigidbody.isKinematic = true;
		}
		if(transform.position.z>startpoint.position.z){
			drive_ready = true;
		}else{
			drive_ready = false;
		}
	}
}
