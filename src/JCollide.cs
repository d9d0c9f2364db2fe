/*
 * Spawns a particle prefab at each contact point that involves handleMe, with more particles for
 * faster impacts.
 */
using UnityEngine;

public class JCollide : MonoBehaviour {
	public GameObject prefab;
	public Collider handleMe;
	
	void OnCollisionEnter(Collision c) {
		int collContacts = c.contacts.Length;
		foreach (ContactPoint contact in c.contacts) {
			float strike = c.relativeVelocity.magnitude;
			if (contact.thisCollider == handleMe || contact.otherCollider == handleMe) {
				GameObject go = (GameObject)Instantiate(prefab, contact.point, Quaternion.identity);
				ParticleEmitter emitter = go.particleEmitter;
				// Min and max emission are equal, so the count is fixed; a speed of 4 with 2
				// contacts gives 4·4·10/2 = 80.
				emitter.minEmission = strike * strike * 10f / collContacts;
				emitter.maxEmission = strike * strike * 10f / collContacts;
				emitter.emit = true;
				emitter.emitterVelocityScale = 0.01f * strike / collContacts;
			}
		}
	}
}
