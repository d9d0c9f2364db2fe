/*
 * Plays five full-screen help images one after another with timed fades, then leaves the scene on
 * a tap. A frame counter keeps players who came from the menu on the screen for a while. Where the
 * tap leads depends on GameController.run_from_menu.
 */
using UnityEngine;

public class HelpScript : MonoBehaviour {
	GUITexture hscreen_1,hscreen_2,hscreen_3,hscreen_4,hscreen_5;
	int timer=0;
	Color col;
	GUITexture loadingpage;
	// Use this for initialization
	void Start () {
		loadingpage=GameObject.Find("loading").guiTexture;
		loadingpage.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		// z 100 puts the loading overlay in front of the help images, but it stays hidden until a
		// tap starts loading level1.
		loadingpage.transform.position=new Vector3(0,0,100);
		loadingpage.gameObject.SetActive(false);


		hscreen_1=GameObject.Find("help_01").guiTexture;
		hscreen_1.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		hscreen_1.transform.position=new Vector3(0,0,0);
		
		hscreen_2=GameObject.Find("help_02").guiTexture;
		hscreen_2.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		hscreen_2.transform.position=new Vector3(0,0,0);
		
		hscreen_3=GameObject.Find("help_03").guiTexture;
		hscreen_3.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		hscreen_3.transform.position=new Vector3(0,0,0);
		
		hscreen_4=GameObject.Find("help_04").guiTexture;
		hscreen_4.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		hscreen_4.transform.position=new Vector3(0,0,0);
		
		hscreen_5=GameObject.Find("help_05").guiTexture;
		hscreen_5.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		hscreen_5.transform.position=new Vector3(0,0,0);

		// Each image fades in over one second starting at 2k seconds (k counting from 0) and fades
		// out at 2k+1. The fifth image fades in at 8 seconds and stays visible.
		iTween.FadeTo(hscreen_1.gameObject,iTween.Hash("alpha",1,"time",1f,"delay",0));
		iTween.FadeTo(hscreen_1.gameObject,iTween.Hash("alpha",0,"time",1f,"delay",1));

		iTween.FadeTo(hscreen_2.gameObject,iTween.Hash("alpha",1,"time",1f,"delay",2));
		iTween.FadeTo(hscreen_2.gameObject,iTween.Hash("alpha",0,"time",1f,"delay",3));

		iTween.FadeTo(hscreen_3.gameObject,iTween.Hash("alpha",1,"time",1f,"delay",4));
		iTween.FadeTo(hscreen_3.gameObject,iTween.Hash("alpha",0,"time",1f,"delay",5));

		iTween.FadeTo(hscreen_4.gameObject,iTween.Hash("alpha",1,"time",1f,"delay",6));
		iTween.FadeTo(hscreen_4.gameObject,iTween.Hash("alpha",0,"time",1f,"delay",7));

		iTween.FadeTo(hscreen_5.gameObject,iTween.Hash("alpha",1,"time",1f,"delay",8));

	}
	
	// Update is called once per frame
	void Update () {
      // Counts frames, not seconds, and stops at 501, so the value cannot overflow.
      if(timer<=500)
			timer++;

		if (Input.GetMouseButtonDown (0)) {

				// When run_from_menu is false, a tap is accepted at once, with no wait.
				if(!GameController.run_from_menu){
				loadingpage.gameObject.SetActive(true);
				Application.LoadLevel("level1");
				}

	      	 // Taps are ignored until more than 350 frames have passed, about 5.8 seconds at 60
	      	 // frames per second.
	      	 if(GameController.run_from_menu && timer >350){
			Application.LoadLevel("menu");}
	    }
	}
}
