using UnityEngine;

public class CarCollChecker: MonoBehaviour {
	public  static bool crashed=false;
	Transform truck;
	// Use this for initialization
	void Start () {
		truck=GameObject.Find("TRUCK").transform;		
	}
	
	// Update is called once per frame
	void Update () {
		// A car more than 10 units below the truck counts as fallen and fails the level.
		if(this.transform.position.y < truck.position.y-10){
			GameController.LEVELFAIL=true;
		}
	}
	
	void OnCollisionEnter(Collision col){
		// Touching the object named "path" fails the level.
		if(col.gameObject.name=="path"){
			GameController.LEVELFAIL=true;
		}
	}
}
