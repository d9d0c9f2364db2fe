using UnityEngine;

/// <summary>
/// Tracks the ports passed by who, in order from 0.
/// </summary>
public class JFinish : MonoBehaviour {
	public Rigidbody who;
	int nextPort = 0;
	
	// True when nr is the next port in order, which then advances; false for a port out of order.
	public bool PassPort(int nr){
		if(nr != nextPort){
			return false;
		}
		nextPort++;
		return true;
	}
}
