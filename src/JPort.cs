/*
 * Marks this port passed when finish.who enters the trigger, storing the result of PassPort(nr).
 */
using UnityEngine;

public class JPort : MonoBehaviour {
	public JFinish finish;
	public int nr;
	public bool passed;
	void OnTriggerEnter(Collider colInfo) {
		if (colInfo.attachedRigidbody != finish.who) {
			return;
		}
		passed = finish.PassPort(nr);
	}
}
