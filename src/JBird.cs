/*
 * While the AudioSource is idle, each physics step may play a random clip from sounds.
 */
using UnityEngine;

public class JBird: MonoBehaviour {
	public AudioClip[] sounds;
	private AudioSource audioSource;
	
	// Use this for initialization
	void Start () {
	  audioSource = (AudioSource)GetComponent(typeof(AudioSource));
	}

    private static System.Random rnd = new System.Random();
	
	void FixedUpdate() {
		if (!audioSource.isPlaying) {
			int howLikely = rnd.Next(1000);
			// Only 998 and 999 pass, a 0.2% chance per fixed step.
			if (howLikely > 997) {

				howLikely = rnd.Next(sounds.Length);
				if (sounds[howLikely].isReadyToPlay) {
					audioSource.PlayOneShot(sounds[howLikely]);
				}
			}
		}

	}
}
