using UnityEngine;

public class JCollateralDamage : MonoBehaviour {
	// How much forward force will be applied to a collapsed object
	public float forceFactor = 20f;
	// How low the pivot point for wall collapse should be
	public float yOffset = 0.5f;
	// Relative velocity which must be exceeded to trigger collapse
	public float impactFactor = 5f;

	/// <summary>
	/// One-shot collapse: the script removes itself after the first strong hit, so later collisions
	/// are ignored.
	/// </summary>
	void OnCollisionEnter(Collision col) {
		// To avoid collapse on regular jostling, we consider velocity
		// to detect intended collisions
		if (col.relativeVelocity.magnitude > impactFactor) {
			// The actual 'fall down' effect, pivot slides to the ground
			Vector3 newPivot = transform.position;
			newPivot.y += yOffset;
			Vector3 surface = col.contacts[0].point;
			surface.y += yOffset;
			transform.position = newPivot;
			// Kinematic must be off before the forces below, or they have no effect.
			rigidbody.isKinematic = false;
			// The actual 'fall over' effect, a force to the side
			// and up - a little unrealistic but it makes the
			// game a lot more fun to play
			rigidbody.AddForceAtPosition(col.relativeVelocity * forceFactor, surface);
			rigidbody.AddForce(Vector3.up * col.relativeVelocity.magnitude);
			Destroy(this);
		}
	}
}
