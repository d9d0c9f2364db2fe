/*
 * Runs one level scene. Start reads the level number from the scene name, loads the saved money
 * and score, sizes and places the HUD and pause textures relative to the screen, and hides the
 * pause panel. Each frame, Update advances the countdown, sends a left click to whichever visible
 * button contains it, and then checks for level completion and failure. The static flags
 * LEVELFAIL, LEVELCOMPLETE, startdrive, gamepaused and dragEnabled are shared with other scripts
 * (CarCollChecker sets LEVELFAIL) and are reset in Start, so a reloaded scene starts clean.
 * Driving begins only when every car in CARS reports drive_ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour {
	public static int currentLevel=1;
	public static int savedLevelno =1;
	public static bool helprun;
	public static bool run_from_menu;
	public static int LEVELSCORE;
	public static int TOTALSCORE;
	public  static int COINSCOLLECTED;
	
	public static int TOTALMONEY; 
	
	public static bool gamepaused;
	
	GUITexture resetbtn;
	GUITexture startbtn;
	GUITexture camviewbtn;
	GUITexture pausebtn;
	GUITexture pause_black_bg;
	GUITexture pausebg;
	GUITexture replaybtn;
	GUITexture homebtn;
	GUITexture moregamesbtn;
	GUITexture closebtn;
    GUITexture playbutton;
    GUITexture playbutton_l;
	Color col;
	
	public static bool startdrive;
	public static bool LEVELFAIL;
	public static bool LEVELCOMPLETE;	
	int lftimer;
	
	LevelFailScript lfscript;
	LevelCompleteScript lcscript;	
	Transform startpoint;
	Transform endpoint;	
	GameObject truck;
	int SCREEN_WIDTH;	
	int SCREEN_HEIGHT;	
	bool pauseshown;	
	GUIText timertext;
	public static int timer;
	public  static int startTime;
	public  static int revtime;
	public int time_to_complete;
	bool timestarted;
	GUITexture timerbg;	
	public static bool timeup;
	
	public AudioClip preplaysound;	
	public AudioClip playbg;	
	public AudioClip crashsound;
	public AudioClip levelcompletesound;	
	public AudioClip go_sound;	
	public static bool dragEnabled=true;	
	bool aud;
	
	GameObject goSource;
	
	bool crashsoundplayed;
	bool lcsoundplayed;
	
	public static GameController obj;
	
	public  List<GameObject> CARS=new List<GameObject>();
	
	
	// Use this for initialization
	bool runnedAction;
	void Start () 
	{	
		obj=this;
		fetchSavedScore();
		audio.clip=preplaysound;
		audio.Play();
		run_from_menu=false;
		string lname=Application.loadedLevelName;
		// Drops the first five characters of the scene name, so "level7" gives 7; any scene using
		// this controller needs a number at that position, or int.Parse throws.
		lname=lname.Substring(5);		
		currentLevel=int.Parse(lname);
		SCREEN_WIDTH=Screen.width;
		SCREEN_HEIGHT=Screen.height;		
		gamepaused=false;
		LEVELFAIL=false;
		LEVELCOMPLETE=false;
		dragEnabled=true;
		lftimer=0;
		startdrive=false;		
		crashsoundplayed=false;
		lcsoundplayed=false;
		
		truck=GameObject.Find("TRUCK");
		startpoint=GameObject.Find("StartPoint").transform;
		endpoint=GameObject.Find("EndPoint").transform;	
		lfscript=GameObject.Find("LEVELFAIL").GetComponent<LevelFailScript>();
		lcscript=GameObject.Find("LEVELCOMPLETE").GetComponent<LevelCompleteScript>();
		
		camviewbtn=GameObject.Find("cameraviews").guiTexture;
		startbtn=GameObject.Find("startdrive").guiTexture;
		resetbtn=GameObject.Find("reset_begin").guiTexture;		
		pausebtn=GameObject.Find("pausebtn").guiTexture;		
		
		pause_black_bg=GameObject.Find("pauseblackbg").guiTexture;
		// The overlay is 1.1 screen widths wide and shifted left by 0.05, so it overhangs both
		// edges; alpha 0.3 only dims the game behind the pause panel.
		pause_black_bg.pixelInset =new Rect(0, 0,SCREEN_WIDTH * 1.1f, SCREEN_HEIGHT);
		pause_black_bg.transform.position=new Vector3(-0.05f,0,9);
		col=pause_black_bg.color;
		col.a=0.3f;
		pause_black_bg.color=col;
		
		pausebg=GameObject.Find("pausebg").guiTexture;
		pausebg.pixelInset =new Rect(0, 0,SCREEN_WIDTH * 0.6f, SCREEN_WIDTH*0.4f);
		pausebg.transform.position=new Vector3(0.2f,0.15f,10);
		
		replaybtn=GameObject.Find("replay_pause").guiTexture;
		replaybtn.pixelInset =new Rect(0, 0,SCREEN_HEIGHT * 0.35f, SCREEN_HEIGHT*0.35f);
		replaybtn.transform.position=new Vector3(0.41f,0.26f,11);
		homebtn=GameObject.Find("homebtn_pause").guiTexture;
		homebtn.pixelInset =new Rect(0, 0,SCREEN_HEIGHT * 0.25f, SCREEN_HEIGHT*0.25f);
		homebtn.transform.position=new Vector3(0.63f,0.26f,11);
		moregamesbtn=GameObject.Find("moregames_pause").guiTexture;
		moregamesbtn.pixelInset =new Rect(0, 0,SCREEN_HEIGHT * 0.33f, SCREEN_HEIGHT*0.29f);
		moregamesbtn.transform.position=new Vector3(0.22f,0.23f,11);
		closebtn=GameObject.Find("close_texture").guiTexture;
		closebtn.pixelInset =new Rect(0, 0,SCREEN_HEIGHT * 0.18f, SCREEN_HEIGHT*0.18f);
		closebtn.transform.position=new Vector3(0.7f,0.65f,11);
		playbutton = GameObject.Find("PlayButton").guiTexture;
        playbutton.pixelInset =new Rect(0, 0,SCREEN_HEIGHT * 0.25f, SCREEN_HEIGHT*0.25f);
		playbutton.transform.position=new Vector3(0.83f,0.05f,12);	
		
		playbutton_l = GameObject.Find("PlayButton2").guiTexture;
        playbutton_l.pixelInset =new Rect(0, 0,SCREEN_HEIGHT * 0.25f, SCREEN_HEIGHT*0.25f);
		playbutton_l.transform.position=new Vector3(0.07f,0.05f,12);
		playbutton.gameObject.SetActive(false);
        playbutton_l.gameObject.SetActive(false);
		
		
		drawButtons();		
		hidePause();
		
		timerbg= GameObject.Find("timerbg").guiTexture;
		timerbg.pixelInset=new Rect(0,0,SCREEN_WIDTH*0.11f,SCREEN_WIDTH*0.1f);
		timerbg.transform.position=new Vector3(0.452f,0.89f,4);
		
		timertext=GameObject.Find("timertext").guiText;	
		timertext.transform.position= new Vector3(0.47f, 0.99f, 5);
		timertext.fontSize=Mathf.CeilToInt(Screen.height *0.05f);
		timestarted=false;
		// Shows the full allowance before the drive starts, as minutes:seconds; for example, 95
		// becomes "01:35".
		timertext.text = string.Format("{0:00}:{1:00}", time_to_complete/60, time_to_complete%60);
		timeup=false;
		timer=0;
		// The go sound gets its own AudioSource so it can play over the background music; the
		// object is destroyed 3 seconds after the drive starts.
		goSource=new GameObject();
		goSource.AddComponent<AudioSource>();
		goSource.GetComponent<AudioSource>().clip=go_sound;		
		runnedAction=false;	
	}
	
	/// <summary>
	/// The timer counts whole seconds of scaled time: each call adds the truncated Time.time minus
	/// startTime, then moves startTime forward. With startTime 12 and Time.time 14.7, timer gains 2
	/// and startTime becomes 14. While paused, timeScale is 0, so the count stops.
	/// </summary>
	void displayTime(){
		if(timestarted && timertext!=null&&!LEVELCOMPLETE){
			timer=timer+(int)Time.time-startTime;
			startTime=(int)Time.time;
			revtime=time_to_complete-timer;
			if(revtime <0){
				revtime=0;
			}
			timertext.text=string.Format("{0:00}:{1:00}",revtime/60,revtime%60);
		}
		// startdrive keeps a leftover revtime of 0 from failing the level before driving begins;
		// timeup later tells the fail page to show the time-up texture.
		if(revtime <=0 && startdrive && !LEVELFAIL){
			timeup=true;
			LEVELFAIL=true;			
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		displayTime();
		if(Input.GetMouseButtonDown(0))
		{				
			// Pausing sets timeScale to 0, which freezes physics, the countdown and WaitForSeconds
			// until close, home or replay set it back to 1.
			if(pausebtn.GetScreenRect().Contains(Input.mousePosition) && !pauseshown && !LEVELFAIL && !LEVELCOMPLETE)
			{
				Time.timeScale=0;				
				showPause();
			}
			
			if(pauseshown){
				if(closebtn.GetScreenRect().Contains(Input.mousePosition))
				{		
					Time.timeScale=1;					
					hidePause();
				}
			}
			if(pauseshown){
				if(homebtn.GetScreenRect().Contains(Input.mousePosition))
				{	
					Time.timeScale=1;
					// aud is true only if showPause muted the listener, so volume is restored only
					// when this script turned it off.
					if(aud){
						AudioListener.volume=1;
					}
					Application.LoadLevel("menu");
				}
			}			
			if(pauseshown){
				if(replaybtn.GetScreenRect().Contains(Input.mousePosition))
				{	
					if(aud){
						AudioListener.volume=1;
					}
					Time.timeScale=1;
					
					Application.LoadLevel("level"+currentLevel);
				}
			}
			// Reset reloads the current level scene and is ignored while the pause panel is open.
			if(!pauseshown && resetbtn.gameObject.activeInHierarchy){
				if(resetbtn.GetScreenRect().Contains(Input.mousePosition))
				{	
					if(aud){
						AudioListener.volume=1;
					}
					Application.LoadLevel("level"+currentLevel);				
				}
			}			
			// The logo is looked up by name on every click, so a scene without "elderialogo"
			// throws here.
			if(GameObject.Find("elderialogo").GetComponent<GUITexture>().GetScreenRect().Contains(Input.mousePosition))
			{		
				MenuController.moregameslink();
			}
			
			if(!pauseshown && !startdrive)
			{
				if(startbtn.GetScreenRect().Contains(Input.mousePosition))
				{
					// The drive starts only if every car reports drive_ready; an empty CARS list
					// passes straight through.
					bool ddrive=true;
					for (int i = 0; i<CARS.Count; i++){
						if(CARS[i].GetComponent<HandDrag>().drive_ready==false){
							ddrive=false;
						}				
					}
					// The start sequence slides the buttons away, turns off dragging, shows camera
					// view 2 for 3 seconds before changeCameraAngle switches to view 1, starts the
					// countdown from now, calls removeLink on the truck and switches to the play
					// music.
					if(ddrive){
						hideButtons();					
						startdrive=true;
						dragEnabled=false;				
						SmoothFollow.obj.currentView=2;
						startTime=(int)Time.time;
						timestarted=true;
						truck.GetComponent<TruckStarter>().removeLink();
						StartCoroutine("changeCameraAngle");
						audio.clip=playbg;
						audio.Play();
						goSource.GetComponent<AudioSource>().Play();
						Destroy(goSource,3);
					}				
				}
			}	
			if(!pauseshown && camviewbtn.gameObject.activeInHierarchy){
				if(camviewbtn.GetScreenRect().Contains(Input.mousePosition) && !LEVELCOMPLETE && !LEVELFAIL)
				{
					// Cycles the camera view 1 → 2 → 3 → 1.
					if(SmoothFollow.obj.currentView<3){						
						SmoothFollow.obj.currentView++;						
					}
					else{						
						SmoothFollow.obj.currentView=1;
					}
				}
			}
            // This button is active only while the pause panel is shown, because hidePause
            // deactivates it.
            if (moregamesbtn.GetScreenRect().Contains(Input.mousePosition) && moregamesbtn.gameObject.activeInHierarchy)
			{
                MenuController.moregameslink();
			}
		}
		checklevelcomplete();
		checklevelfail();
	}
	
	IEnumerator changeCameraAngle(){
		yield return new WaitForSeconds(3);
		SmoothFollow.obj.currentView=1;
	}
	
	/// <summary>
	/// The level is complete once the truck's z passes EndPoint's z, unless it has already failed;
	/// the check runs every frame.
	/// </summary>
	void checklevelcomplete(){
		if(truck.transform.position.z > endpoint.position.z && !LEVELFAIL){
			gamepaused=true;
			LEVELCOMPLETE=true;
			ShareFactScript.obj.showFactNo(currentLevel);
		}
	}
	
	/// <summary>
	/// Plays the completion sound only once. Level 10 loads the "gamewin" scene instead of showing
	/// the level-complete page.
	/// </summary>
	public void showAndPlayLC(){
		print ("currentLevel"+currentLevel);
		if(!lcsoundplayed){
			lcsoundplayed=true;
			audio.clip=levelcompletesound;
			audio.Play();
		}
		if(currentLevel==10)
		{
			Application.LoadLevel("gamewin");
		}
		else{
			LEVELCOMPLETE=true;
			lcscript.showLCpage();			
		}
		
	}
	
	
	
	/// <summary>
	/// After a failure, lftimer counts frames, so the fail page appears on the 71st frame; the real
	/// delay therefore depends on frame rate. Once past that point, the truck is held kinematic
	/// every frame.
	/// </summary>
	void checklevelfail()
	{
		if(LEVELFAIL && !runnedAction && !LEVELCOMPLETE){
			runnedAction=true;
		}
		
		if(LEVELFAIL && !LEVELCOMPLETE){
			lftimer++;
		}
		if(lftimer >70)
		{
			if(!crashsoundplayed){
				audio.clip=crashsound;
				audio.Play();
				crashsoundplayed=true;
				lfscript.showLFpage();
			}
			gamepaused=true;
			truck.rigidbody.isKinematic=true;			
		}
	}
	
	/// <summary>
	/// Mutes the listener only if it was audible, and records that in aud for the code that
	/// restores it.
	/// </summary>
	void showPause(){
		pauseshown=true;
		pause_black_bg.gameObject.SetActive(true);
		pausebg.gameObject.SetActive(true);
		replaybtn.gameObject.SetActive(true);
		homebtn.gameObject.SetActive(true);
		moregamesbtn.gameObject.SetActive(true);
		closebtn.gameObject.SetActive(true);
		aud=false;
		if(AudioListener.volume >0f){
		aud=true;
		AudioListener.volume=0;
		}
	}
	
	void hidePause(){
		pauseshown=false;
		pause_black_bg.gameObject.SetActive(false);
		pausebg.gameObject.SetActive(false);
		replaybtn.gameObject.SetActive(false);
		homebtn.gameObject.SetActive(false);
		moregamesbtn.gameObject.SetActive(false);
		closebtn.gameObject.SetActive(false);
		if(aud){
		AudioListener.volume=1;
		}
	}
	
	/// <summary>
	/// The reset and start buttons scale with screen width; the pause button scales with screen
	/// height, so it stays square.
	/// </summary>
	void drawButtons()
	{
		resetbtn.pixelInset =new Rect(0, 0,SCREEN_WIDTH * 0.3f, SCREEN_WIDTH*0.1f);
		resetbtn.transform.position=new Vector3(-0.04f,0.02f,0f);
		
		startbtn.pixelInset =new Rect(0, 0,SCREEN_WIDTH * 0.3f, SCREEN_WIDTH*0.1f);
		startbtn.transform.position=new Vector3(0.74f,0.02f,0f);
		
		camviewbtn.pixelInset =new Rect(0, 0,SCREEN_WIDTH * 0.07f, SCREEN_WIDTH*0.05f);
		camviewbtn.transform.position=new Vector3(0f,0.89f,0f);
		
		pausebtn.pixelInset =new Rect(0, 0,SCREEN_HEIGHT * 0.15f, SCREEN_HEIGHT*0.15f);
		pausebtn.transform.position=new Vector3(0.92f,0.86f,2);
	}
	
	void showButtons(){	
		startbtn.gameObject.SetActive(true);
		resetbtn.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The buttons are slid off screen over 10 seconds rather than deactivated.
	/// </summary>
	void hideButtons(){
		iTween.MoveTo(startbtn.gameObject,iTween.Hash("x",1.5f,"time",10));
		iTween.MoveTo(resetbtn.gameObject,iTween.Hash("x",-0.8f,"time",10));
	}
	
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a key that has never been saved, so a first run starts with
	/// no money and no score.
	/// </summary>
	void fetchSavedScore(){
		COINSCOLLECTED=PlayerPrefs.GetInt ("PLAYERMONEY");
		print("GOT PLAYER PREFS MONEY IS:"+COINSCOLLECTED);
		TOTALSCORE=PlayerPrefs.GetInt("CT_TOTALSCORE"); 			
		print("GOT PLAYER PREFS TOTALSCORE IS:"+TOTALSCORE);
	}
}
