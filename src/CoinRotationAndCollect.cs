using UnityEngine;

public class CoinRotationAndCollect : MonoBehaviour {
	GameObject effect;
	// Use this for initialization
	void Start () {
	}
	
	// called when this gameobject touches with somebody
	void OnTriggerEnter (Collider col){
		// Only a collider named exactly "tcolliders" collects, and each coin adds 500.
		if(col.name=="tcolliders"){
			GameController.COINSCOLLECTED+=500;
			collider.enabled = false;
			iTween.MoveTo(gameObject,iTween.Hash("y",transform.position.y+8,"time",4 ));
			// Destroyed at 3 seconds, before the 4-second rise finishes.
			Destroy (gameObject,3);
            PlayCoinSound.obj.playSound();
		}
	}
	
	// rotating gameobject
	void Update () {
		transform.Rotate( 0, 2,0);
	}
}
