using UnityEngine;

/// <summary>
/// Main camera: follows target smoothly from one of three views. View 1 looks along -x at the
/// truck's side (HandDrag takes camera x minus hand x as the depth), view 2 from behind, view 3
/// from above the front corner.
/// </summary>
public class SmoothFollow : MonoBehaviour {
	public static SmoothFollow obj;
	public Transform target;
	public int currentView=1;
	public float damping=3f;
	
	Vector3[] offsets={new Vector3(25,4,0), new Vector3(0,8,-22), new Vector3(15,12,15)};
	Vector3[] angles={new Vector3(0,-90,0), new Vector3(15,0,0), new Vector3(30,-135,0)};
	
	void Start () {
		obj=this;
	}
	
	void LateUpdate () {
		transform.position=Vector3.Lerp(transform.position, target.position+offsets[currentView-1], damping*Time.deltaTime);
		transform.rotation=Quaternion.Euler(angles[currentView-1]);
	}
}
