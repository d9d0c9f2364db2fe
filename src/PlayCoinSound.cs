/*
 * Exposes itself through the static obj so other scripts can play coinsound on its AudioSource.
 */
using UnityEngine;

public class PlayCoinSound : MonoBehaviour {
	public AudioClip coinsound;
	public static PlayCoinSound obj;
	// Use this for initialization
	void Start () {
		obj=this;
	}
	
	public void playSound(){
		audio.clip=coinsound;
		audio.Play();
	}
}
