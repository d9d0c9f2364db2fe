/*
 * Shows a level picker with one level icon in view at a time; forward and back buttons swap it for
 * the next or previous one with iTween move and fade tweens. Start reads the highest reached level
 * from PlayerPrefs and marks the slots up to it as unlocked. It then lays out and animates the
 * buttons, parks every icon off-screen and calls assignLockGUIs, which gives each slot either its
 * level icon or a copy of the lock icon. Update uses cindex, the one-based number of the icon in
 * view, to decide which slot a click may load and which icons to swap.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SelectLevelScript : MonoBehaviour {
	
	GUITexture pagebg;
	GUITexture closebtn;
	GUITexture homebtn;
	GUITexture moregames;
	GUITexture backbtn;
	GUITexture nextbtn;
	
	
	GUITexture icon1_ul;
	GUITexture icon2_ul;
	GUITexture icon3_ul;
	GUITexture icon4_ul;
	GUITexture icon5_ul;
	GUITexture icon6_ul;
	GUITexture icon7_ul;
	GUITexture icon8_ul;
	GUITexture icon9_ul;
	GUITexture icon10_ul;
	
	GUITexture lock_icon;
	
	//current level index
	int cindex = 1;
	/// <summary>
	/// Count of unlocked levels; slots 0 through unlockindex-1 are unlocked.
	/// </summary>
	int unlockindex = 1;
	
	/// <summary>
	/// Unlocked flag for each of the ten slots; Start overwrites these literal values.
	/// </summary>
	List<bool> lockstatus = new List<bool>{true,false,false,false,false,false,false,false,
		false,false};
	/// <summary>
	/// Icon object for each slot; assignLockGUIs makes all ten entries non-null, and Update relies
	/// on that.
	/// </summary>
	List<GUITexture> unlock_icon = new List<GUITexture>{null,null,null,null,null,
		null,null,null,null,null};
	
	//default positions of the level icons
	Vector3 nextpos = new Vector3(.48f,.25f,1);
	Vector3 prevpos = new Vector3(.2f,.25f,1);
	/// <summary>
	/// Viewport spot of the icon in view; downpos shares its x, so swaps only need to tween y.
	/// </summary>
	Vector3 currentpos = new Vector3 (.315f,.19f,1);
	/// <summary>
	/// Lies left of the visible viewport range, so icons placed here stay hidden until moved.
	/// </summary>
	Vector3 offpos = new Vector3 (-2f,0,0);
	Vector3 downpos = new Vector3 (.315f,-.3f,1);
	
	int WIDTH,HEIGHT;
	
	Color col;
	void Start () {
		
		iTween.FadeTo(GameObject.Find("gamesevrytimelogo"),iTween.Hash("alpha",1,"time",.8));
		
		
		int levelno = PlayerPrefs.GetInt("LEVELNO");
		// A missing or non-positive LEVELNO counts as 1, so slot 0 is always unlocked and
		// unlock_icon[0] is always a level icon.
		if(levelno <=0) levelno = 1;
		unlockindex = levelno;
		
		// For example, unlockindex 3 unlocks slots 0, 1 and 2 and locks 3 through 9; a value of 10
		// or more unlocks all ten.
		for (int  i = 0; i < lockstatus.Count; i++) {
			if(i<=(unlockindex-1)){
				lockstatus[i] = true;
			}else{
				lockstatus[i] = false;
			}
		}
		
		
		// Logs each slot's lock state to the console.
		for (int i = 0; i < lockstatus.Count; i++) {
			print ("status:: "+lockstatus[i]);
		}
		
		WIDTH = Screen.width;
		HEIGHT = Screen.height;
		
		
		pagebg = GameObject.Find("selectlevel_bg").guiTexture;
		// The background takes its width and height from the screen sides, while buttons take both
		// sides from width to keep their shape.
		pagebg.pixelInset = new Rect(0,0,WIDTH*.6f,HEIGHT*1.05f);
		pagebg.transform.position = new Vector3(.2f,-.015f,0);
		pagebg.transform.localScale = new Vector3(0,-1.05f,1);
		iTween.ScaleTo(pagebg.gameObject,iTween.Hash("y",0,"time",.5f,"delay",.1f,"easeType",iTween.EaseType.easeOutBack));
		

		
		homebtn = GameObject.Find("homebtn_texture").guiTexture;
		homebtn.pixelInset = new Rect(0,0,WIDTH*.1f,WIDTH*.1f);
		homebtn.transform.position = new Vector3(.64f,.35f,.5f);
		// Buttons start at the position set here and slide to their final spot after a 0.9 s
		// delay; easeOutBack overshoots slightly before settling.
		iTween.MoveTo(homebtn.gameObject,iTween.Hash("y",.02f,"time",.6f,"delay",.9f,"easeType",iTween.EaseType.easeOutBack));
		
		moregames = GameObject.Find("moregames_texture").guiTexture;
		moregames.pixelInset = new Rect(0,0,WIDTH*.14f,WIDTH*.12f);
		moregames.transform.position = new Vector3(.22f,.35f,.5f);
		iTween.MoveTo(moregames.gameObject,iTween.Hash("y",0,"time",.6f,"delay",.9f,"easeType",iTween.EaseType.easeOutBack));
		
	
		
		nextbtn = GameObject.Find("farward_texture").guiTexture ;
		nextbtn.pixelInset = new Rect(0,0,WIDTH*.09f,WIDTH*.09f);
		nextbtn.transform.position = new Vector3(.47f,.39f,.5f);
		iTween.MoveTo(nextbtn.gameObject,iTween.Hash("x",.66f,"time",.6f,"delay",.9f,"easeType",iTween.EaseType.easeOutBack));
		
		backbtn = GameObject.Find("back_texture").guiTexture;
		backbtn.pixelInset = new Rect(0,0,WIDTH*.09f,WIDTH*.09f);
		backbtn.transform.position = new Vector3(.47f,.39f,.5f);
		iTween.MoveTo(backbtn.gameObject,iTween.Hash("x",.23f,"time",.6f,"delay",.9f,"easeType",iTween.EaseType.easeOutBack));

		

		
		// Every level icon is a square 30% of screen width and starts parked at offpos; only
		// assignLockGUIs and the forward and back steps bring one into view.
		icon1_ul = GameObject.Find("icon_1_unlock").guiTexture;
		icon1_ul.pixelInset = new Rect(0,0,WIDTH*.3f,WIDTH*.3f);
		icon1_ul.transform.position = offpos;
		icon2_ul = GameObject.Find("icon_2_unlock").guiTexture;
		icon2_ul.pixelInset = new Rect(0,0,WIDTH*.3f,WIDTH*.3f);
		icon2_ul.transform.position = offpos;
		icon3_ul = GameObject.Find("icon_3_unlock").guiTexture;
		icon3_ul.pixelInset = new Rect(0,0,WIDTH*.3f,WIDTH*.3f);
		icon3_ul.transform.position = offpos;
		icon4_ul = GameObject.Find("icon_4_unlock").guiTexture;
		icon4_ul.pixelInset = new Rect(0,0,WIDTH*.3f,WIDTH*.3f);
		icon4_ul.transform.position = offpos;
		icon5_ul = GameObject.Find("icon_5_unlock").guiTexture;
		icon5_ul.pixelInset = new Rect(0,0,WIDTH*.3f,WIDTH*.3f);
		icon5_ul.transform.position = offpos;
		icon6_ul = GameObject.Find("icon_6_unlock").guiTexture;
		icon6_ul.pixelInset = new Rect(0,0,WIDTH*.3f,WIDTH*.3f);
		icon6_ul.transform.position = offpos;
		icon7_ul = GameObject.Find("icon_7_unlock").guiTexture;
		icon7_ul.pixelInset = new Rect(0,0,WIDTH*.3f,WIDTH*.3f);
		icon7_ul.transform.position = offpos;
		icon8_ul = GameObject.Find("icon_8_unlock").guiTexture;
		icon8_ul.pixelInset = new Rect(0,0,WIDTH*.3f,WIDTH*.3f);
		icon8_ul.transform.position = offpos;
		icon9_ul = GameObject.Find("icon_9_unlock").guiTexture;
		icon9_ul.pixelInset = new Rect(0,0,WIDTH*.3f,WIDTH*.3f);
		icon9_ul.transform.position = offpos;
		icon10_ul = GameObject.Find("icon_10_unlock").guiTexture;
		icon10_ul.pixelInset = new Rect(0,0,WIDTH*.3f,WIDTH*.3f);
		icon10_ul.transform.position = offpos;
		
		
		//setting up the locked icon
		lock_icon = GameObject.Find("icon_lock").guiTexture;
		lock_icon.pixelInset = new Rect(0,0,WIDTH*.3f,WIDTH*.3f);
		lock_icon.transform.position = offpos;
		
		// Must run after every icon and the lock icon are found, since it reads those fields.
		assignLockGUIs ();
	}
	
	/// <summary>
	/// A locked slot gets a new copy of lock_icon, so each locked slot has its own object to move
	/// and fade; an unlocked slot gets its matching level icon. Only slot 0 is moved into view,
	/// which matches the starting cindex of 1.
	/// </summary>
	void assignLockGUIs(){
		for(int i=0;i<10;i++){
			if(!lockstatus[i]){
				unlock_icon[i] = Instantiate(lock_icon) as GUITexture;
			}else{
				if(i==0) unlock_icon[i] = icon1_ul;
				if(i==1) unlock_icon[i] = icon2_ul;
				if(i==2) unlock_icon[i] = icon3_ul;
				if(i==3) unlock_icon[i] = icon4_ul;
				if(i==4) unlock_icon[i] = icon5_ul;
				if(i==5) unlock_icon[i] = icon6_ul;
				if(i==6) unlock_icon[i] = icon7_ul;
				if(i==7) unlock_icon[i] = icon8_ul;
				if(i==8) unlock_icon[i] = icon9_ul;
				if(i==9) unlock_icon[i] = icon10_ul;
			}
		}
		unlock_icon[0].transform.position = currentpos;
	}
	
	void Update () {
		// On a left-button press, each button's screen rectangle is tested against the pointer
		// position in pixels.
		if(Input.GetMouseButtonDown(0)){
			if(homebtn.GetScreenRect().Contains(Input.mousePosition)){
				Application.LoadLevel("menu");
			}
			for(int i=0;i<10;i++){
				// Only the icon in view (cindex-1) loads; the others sit off-screen or faded out at
				// downpos. lockstatus stops locked slots from loading.
				if(unlock_icon[i].GetScreenRect().Contains(Input.mousePosition)
				   && lockstatus[i] && i == cindex-1){	
					// Stores the one-based level number, so slot 0 becomes level 1, before the
					// next scene loads.
					GameController.currentLevel = i+1;
					Application.LoadLevel("truckupgrade");
				}
			}
			
			if(moregames.GetScreenRect().Contains(Input.mousePosition)){
				MenuController.moregameslink();
			}
			if(GameObject.Find("gamesevrytimelogo").guiTexture.GetScreenRect().Contains(Input.mousePosition)){
				MenuController.moregameslink();
			}
			
			// The icon in view sinks to downpos and fades out, then the next icon is set at
			// downpos and rises to currentpos while fading in. The cindex<10 check keeps
			// unlock_icon[cindex] within the ten entries. For example, cindex 1 swaps out index 0,
			// brings in index 1 and becomes 2.
			if(nextbtn.GetScreenRect().Contains(Input.mousePosition)&& cindex<10){	
				iTween.MoveTo(unlock_icon[cindex-1].gameObject,iTween.Hash("y",downpos.y));
				iTween.FadeTo(unlock_icon[cindex-1].gameObject,iTween.Hash("alpha",0,"time",.5f));
				unlock_icon[cindex].transform.position = downpos;
				// Alpha is cleared first so the incoming icon starts invisible before its fade-in.
				col = unlock_icon[cindex].color;
				col.a = 0f;
				unlock_icon[cindex].color = col;
				iTween.MoveTo(unlock_icon[cindex].gameObject,iTween.Hash("y",currentpos.y));
				iTween.FadeTo(unlock_icon[cindex].gameObject,iTween.Hash("alpha",1));
				cindex++;
			}
			// Mirrors the forward step using the previous icon at cindex-2; the cindex>1 check
			// keeps that index at 0 or above. For example, cindex 3 swaps out index 2 and brings
			// in index 1.
			if(backbtn.GetScreenRect().Contains(Input.mousePosition)&& cindex >1){	
				iTween.MoveTo(unlock_icon[cindex-1].gameObject,iTween.Hash("y",downpos.y,"time",.5f));
				iTween.FadeTo(unlock_icon[cindex-1].gameObject,iTween.Hash("alpha",0,"time",.5f));
				unlock_icon[cindex-2].transform.position = downpos;
				col = unlock_icon[cindex-2].color;
				col.a = 0f;
				unlock_icon[cindex-2].color = col;
				iTween.MoveTo(unlock_icon[cindex-2].gameObject,iTween.Hash("y",currentpos.y));	
				iTween.FadeTo(unlock_icon[cindex-2].gameObject,iTween.Hash("alpha",1));
				cindex--;
			}
		}

	}
	

}
