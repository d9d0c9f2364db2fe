/*
 * Shows the level-fail overlay. Start lays out the backdrop, crash panel, more-games and replay
 * textures relative to the screen, starts the backdrop fade, and then hides them all.
 * GameController calls showLFpage once the failure delay has passed; if the countdown ran out, the
 * crash panel is swapped for the "timeup" texture from Resources. Update reloads the current level
 * on replay and opens the more-games link, each only while its button is active.
 */
using UnityEngine;

public class LevelFailScript : MonoBehaviour {
	
	GUITexture blackbg;
		GUITexture moregamesbtn;	
	public static LevelFailScript obj;
	int SCREEN_WIDTH;
	int SCREEN_HEIGHT;
	Color col;
		GUITexture crashbg;
		GUITexture closebtn;
		GUITexture replaybtn;
	// Use this for initialization
	void Start () 
	{
		obj=this;
		SCREEN_WIDTH=Screen.width;
		SCREEN_HEIGHT=Screen.height;
		blackbg=GameObject.Find("blackbg").guiTexture;
		blackbg.pixelInset =new Rect(0, 0,SCREEN_WIDTH * 1.1f, SCREEN_HEIGHT);
		blackbg.transform.position=new Vector3(-0.01f,0,10);
		col=blackbg.color;
		// The backdrop starts fully transparent so the fade to 0.4 begins from nothing after the
		// 0.5-second delay.
		col.a=0;
		blackbg.color=col;		
		
		iTween.FadeTo(blackbg.gameObject, iTween.Hash("alpha", 0.4f, "time",0.9f,"delay",0.5f));
		
		crashbg=GameObject.Find("crashbg").guiTexture;
		crashbg.pixelInset =new Rect(0, 0,SCREEN_WIDTH * 0.55f, SCREEN_HEIGHT*0.95f);
		crashbg.transform.position=new Vector3(0.22f,0.03f,11);
		
         moregamesbtn = GameObject.Find("moregames_texture").guiTexture;
         moregamesbtn.pixelInset = new Rect(0, 0, SCREEN_WIDTH * 0.13f, SCREEN_WIDTH * 0.11f);
         moregamesbtn.transform.position = new Vector3(0.67f, -0.02f, 12);
		
		
		replaybtn=GameObject.Find("replaybtn").guiTexture;
		replaybtn.pixelInset =new Rect(0, 0,SCREEN_WIDTH * 0.15f, SCREEN_WIDTH*0.15f);
		replaybtn.transform.position=new Vector3(0.44f,0.3f,12);
		
		hideLFpage();
	}
	
	public void showLFpage(){
		blackbg.gameObject.SetActive(true);
		
		crashbg.gameObject.SetActive(true);
		// The texture is replaced only in the time-up case; otherwise the crash panel keeps the
		// texture set in the scene.
		if(GameController.timeup){
			crashbg.texture=Resources.Load ("timeup") as Texture2D;
		}			
        moregamesbtn.gameObject.SetActive(true);
		replaybtn.gameObject.SetActive(true);
	}
	public void hideLFpage()
	{
		blackbg.gameObject.SetActive(false);
		crashbg.gameObject.SetActive(false);
        moregamesbtn.gameObject.SetActive(false);
		replaybtn.gameObject.SetActive(false);
	}
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{							
			if(replaybtn.GetScreenRect().Contains(Input.mousePosition) && replaybtn.gameObject.activeInHierarchy)
			{		
				Application.LoadLevel("level"+GameController.currentLevel);
			}
            if (moregamesbtn.GetScreenRect().Contains(Input.mousePosition) && moregamesbtn.gameObject.activeInHierarchy)
            {
                MenuController.moregameslink();
            }         
		}
	}
}
