/*
 * Spins its object about local x by -speed degrees every frame, so the spin rate depends on frame
 * rate.
 */
using UnityEngine;

public class menuwheelrotations : MonoBehaviour {
	public float speed;
    Vector3 angle = new Vector3(0.0f, 0.0f, 0.0f);
							void Update () {
                            angle.x = -speed;
                            transform.Rotate(angle);
 }
}
