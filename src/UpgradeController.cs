/*
 * Runs a truck picker. Start sizes and places GUI textures and texts from the screen size, slides
 * them in with iTween, aims the camera at the first truck, and loads the saved unlock level and
 * coin total from PlayerPrefs. On each left click, Update raycasts from the camera. Clicking an
 * unlocked truck stores its number in Upgrade.truckNo and loads the current level, or the help
 * scene first. Clicking an affordable locked truck spends coins and saves the unlock. The next and
 * back buttons step indx through five camera positions, and checkAndUpdateStatus refreshes both
 * labels for that slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class UpgradeController : MonoBehaviour {
	/// <summary>
	/// Camera x for each truck; slot indx shows truck indx + 1, so indexes run 0 to 4.
	/// </summary>
	List<float> xpositions = new List<float>(){-243.55f, -253.46f, -264.13f, -275.0219f, -285.3843f};
	int indx;
	public Camera cam;
	GUITexture title;
	GUITexture homebtn,backbtn,nextbtn,store_btn;	
	int SCREEN_WIDTH,SCREEN_HEIGHT;	
	/// <summary>
	/// Prices for trucks 2 to 5; truck 1 is free and is never checked against coins.
	/// </summary>
	int truck2cost = 40000;
	int truck3cost = 80000;
	int truck4cost = 300000;
	int truck5cost = 650000;
	GUITexture truckcostbg,moneybg,selectbuttonbg,selectbuttonbg2;
	public GUIText truckcostdisplay,availablemoneydisplay,statusdisplay;
	GUIText statusbutton,statusbutton2;
	RaycastHit rayinfo;
	
	Ray ray;
	/// <summary>
	/// Highest truck number unlocked; every truck numbered at or below it counts as owned, so
	/// savedtruck 3 makes trucks 2 and 3 available.
	/// </summary>
	int savedtruck;
	GUITexture loadingpage;
	GUITexture buycashbtn;
	GUITexture moneybag;
	GUIText coins;
	
	void Start()
	{

		
		// Full-screen loading overlay, hidden until a scene load is started so it covers the
		// switch.
		loadingpage = GameObject.Find("loading").guiTexture;
		loadingpage.pixelInset = new Rect (0, 0, Screen.width , Screen.height);
		loadingpage.transform.position = new Vector3 (0, 0, 100);
		loadingpage.gameObject.SetActive(false);
		
		iTween.FadeTo(GameObject.Find("elderialogo"),
					iTween.Hash("alpha",1, "time",0.8));
		
		// GetInt yields 0 for a missing key, so a new player has only the free truck 1.
		savedtruck = PlayerPrefs.GetInt("SAVEDTRUCK");
		indx = 0;
		SCREEN_WIDTH = Screen.width;
		SCREEN_HEIGHT = Screen.height;
		title = GameObject.Find("selecttruck_title").guiTexture;
		// Sizes scale with screen width in pixels, while transform.position is in viewport units;
		// y 1.5 starts the title above the screen before it eases down to 0.87.
		title.pixelInset = new Rect (0, 0, SCREEN_WIDTH * 0.45f, SCREEN_WIDTH * 0.08f);
		title.transform.position = new Vector3(0.27f, 1.5f, 0);
		iTween.MoveTo(title.gameObject, iTween.Hash("y",0.87f,"time",1f, "delay" ,0.3,"easeType", iTween.EaseType.easeOutBack));
		
		nextbtn = GameObject.Find("farward_texture").guiTexture;
		nextbtn.pixelInset = new Rect(0, 0, SCREEN_WIDTH * 0.07f, SCREEN_WIDTH * 0.07f);
		nextbtn.transform.position = new Vector3 (0.9f, 0.35f, 0.6f);
		
		backbtn = GameObject.Find("back_texture").guiTexture;		   backbtn.pixelInset = new Rect(0, 0, SCREEN_WIDTH * 0.07f, SCREEN_WIDTH * 0.07f);		   backbtn.transform.position = new Vector3 (0.04f, 0.35f, 0.6f);
		
		homebtn = GameObject.Find("homebtn_texture").guiTexture;		   homebtn.pixelInset = new Rect(0, 0, SCREEN_WIDTH * 0.105f, SCREEN_WIDTH * 0.11f);
		// Starts off the right edge at x 1.5 and slides in after half a second.
		homebtn.transform.position = new Vector3(1.5f, 0, 0.6f);		   iTween.MoveTo(homebtn.gameObject, iTween.Hash("x", 0.8879637f, "time" , 1f, "delay",0.5f , "easeType", iTween.EaseType.easeOutBack));				   
		
		store_btn = GameObject.Find("store_texture").guiTexture;		   store_btn.pixelInset = new Rect(0, 0, SCREEN_WIDTH * 0.12f, SCREEN_WIDTH * 0.11f);
		// The store button is hidden right after its slide-in is set up.
		store_btn.transform.position = new Vector3(1.5f,0.005f, 0.6f);		   iTween.MoveTo(store_btn.gameObject, iTween.Hash("x", 0.87f, "time" , 1f, "delay",0.5f , "easeType", iTween.EaseType.easeOutBack));		   store_btn.gameObject.SetActive(false);
		
		indx = 0;
		// Centre the camera on truck 1, keeping its current height.
		iTween.MoveTo(cam.gameObject, iTween.Hash("x", xpositions[indx],"y",cam.transform.position.y,"z",24.03f ,"time",1));
		
		selectbuttonbg = GameObject.Find("selectbuttonbg").guiTexture;
		// Button backgrounds scale with screen height and start just below the screen at y -0.14,
		// rising to the bottom edge.
		selectbuttonbg.pixelInset = new Rect(0, 0, SCREEN_HEIGHT * 0.35F, SCREEN_HEIGHT * 0.1f);
		selectbuttonbg.transform.position = new Vector3(0.55f, -0.14f, 5.0f);		iTween.MoveTo(selectbuttonbg.gameObject,iTween.Hash("y" , 0f,"time",0.5f,"delay",0.5f));		
		
		selectbuttonbg2 = GameObject.Find("selectbuttonbg2").guiTexture;		selectbuttonbg2.pixelInset = new Rect(0, 0, SCREEN_HEIGHT * 0.35F, SCREEN_HEIGHT * 0.1f);
		selectbuttonbg2.transform.position = new Vector3(0.27f, -0.14f, 5.0f);
		iTween.MoveTo(selectbuttonbg2.gameObject,iTween.Hash("y" , 0f ,"time",0.5f,"delay",0.5f));		
		
		statusbutton = GameObject.Find("statusbutton").guiText;		
		// Font size tracks screen height; for example, 4% of 720 pixels is 28.8, which rounds up
		// to 29.
		statusbutton.fontSize = Mathf.CeilToInt(SCREEN_HEIGHT * 0.04f);
		statusbutton.transform.position = new Vector3(0.65f, -0.14f, 10.0f);
		iTween.MoveTo(statusbutton.gameObject, iTween.Hash("y" , 0.05f , "time",0.5f,"delay",0.5f));		
		
		statusbutton2 = GameObject.Find("statusbutton2").guiText;		
		statusbutton2.fontSize = Mathf.CeilToInt(SCREEN_HEIGHT * 0.04f);
		statusbutton2.transform.position = new Vector3(0.37f, -0.14f, 10.0f);		
		iTween.MoveTo(statusbutton2.gameObject, iTween.Hash("y" , 0.05f , "time",0.5f, "delay",0.5f));
		
		statusbutton.text = "AVAILABLE";
		
		// Slot 0 never reads the coin total, so calling this before the coins load below still
		// gives the right labels.
		checkAndUpdateStatus(0);
		
		moneybag = GameObject.Find("moneybag").guiTexture;
		moneybag.pixelInset = new Rect(0, 0, SCREEN_WIDTH * 0.05f, SCREEN_WIDTH * 0.05f);
		moneybag.transform.position = new Vector3(0.945f,0.91f, 2.7f);
		
		coins = GameObject.Find("Coins").guiText;
		coins.fontSize = Mathf.CeilToInt(SCREEN_HEIGHT * 0.04f);
		coins.transform.position = new Vector3(0.95f, 0.985f, 3.0f);
		
		// Copies saved coins into the shared static that purchases deduct from; it is 0 if the
		// coins were never saved.
		GameController.COINSCOLLECTED = PlayerPrefs.GetInt("PLAYERMONEY");
		coins.text = GameController.COINSCOLLECTED.ToString();
	}	
	
	/// <summary>
	/// Sets the status text for the truck at index (0 to 4): SELECTED for the chosen truck, else
	/// AVAILABLE, BUY or LOCKED by ownership and coins.
	/// </summary>
	void checkAndUpdateStatus(int index)
	{
		// Each slot compares truck number index + 1 with Upgrade.truckNo; an index outside 0 to 4
		// leaves both labels unchanged.
		if(index == 0)
		{
			statusbutton.text = "AVAILABLE";
			if(Upgrade.truckNo == 1)
				statusbutton.text = "SELECTED";			
			statusbutton2.text = "FREE";
		}						
		// Checks run SELECTED, then owned, then affordable, else LOCKED; with savedtruck 2 and
		// 50000 coins, slot 1 reads AVAILABLE (unless truck 2 is selected) and slot 2 reads LOCKED
		// because 50000 is below 80000.
		if(index == 1)
		{
			statusbutton2.text = "$ "+truck2cost.ToString();
			if(Upgrade.truckNo == 2)
				statusbutton.text = "SELECTED";
			
			else if(savedtruck >= 2)
				statusbutton.text = "AVAILABLE";
			else if(GameController.COINSCOLLECTED >= truck2cost)
				statusbutton.text = "BUY";
			else
				statusbutton.text = "LOCKED";
		}
		if(index == 2)
		{
				statusbutton2.text = "$ "+truck3cost.ToString() ;
			if(Upgrade.truckNo == 3)
				statusbutton.text = "SELECTED";
			
			else if(savedtruck >= 3)
				statusbutton.text = "AVAILABLE";
			else if(GameController.COINSCOLLECTED >= truck3cost)
				statusbutton.text = "BUY";
			else
				statusbutton.text = "LOCKED";
		}
		
		if(index == 3)
		{
		statusbutton2.text = "$ "+truck4cost.ToString();
			if(Upgrade.truckNo == 4)
				statusbutton.text = "SELECTED";
			
			else if(savedtruck >= 4)
				statusbutton.text = "AVAILABLE";
			else if(GameController.COINSCOLLECTED >= truck4cost)
				statusbutton.text = "BUY";
			else
				statusbutton.text = "LOCKED";
		}
			
		if(index == 4)
		{
		statusbutton2.text = "$ "+truck5cost.ToString();	
			if(Upgrade.truckNo == 5)
				statusbutton.text = "SELECTED";
			
			else if(savedtruck >= 5)
				statusbutton.text = "AVAILABLE";
			else if(GameController.COINSCOLLECTED >= truck5cost)
				statusbutton.text = "BUY";
			else
				statusbutton.text = "LOCKED";			
		}
	}
	
	
	
	/// <summary>
	/// Sends the player to the help scene only on level 1 while GameController.helprun is false,
	/// then sets the flag; it returns true so callers skip loading the level themselves.
	/// </summary>
	bool helpRunCheck()
	{
		bool retVal = false;
		
		if(GameController.currentLevel == 1 && !GameController.helprun){ 
			GameController.helprun = true;
			retVal = true;
			loadingpage.gameObject.SetActive(true);
			Application.LoadLevel("help"); 
		}
		
		return retVal;
	}
	
	void Update () {		
		
		// Input is handled only on the frame the left button goes down; Input.mousePosition is in
		// pixels, matching GetScreenRect below.
		if(Input.GetMouseButtonDown(0))
		{
			ray = cam.ScreenPointToRay(Input.mousePosition);			
			// Only colliders within 10 units of the camera count as truck clicks.
			if(Physics.Raycast(ray,out rayinfo,10.0f))
			{
				// Truck 1 is free, so it is selected without an ownership check.
				if(rayinfo.collider.name == "truck_1")
				{
					Upgrade.truckNo = 1;
					statusbutton.text = "SELECTED";
					if(!helpRunCheck()){
						loadingpage.gameObject.SetActive(true);
						Application.LoadLevel("level"+GameController.currentLevel);
					}
				}
				if(rayinfo.collider.name == "truck_2")							   
				{
					// Owned trucks are selected and start the level, unless helpRunCheck has
					// already switched to the help scene.
					if(savedtruck >= 2)
					{
						Upgrade.truckNo = 2;
						statusbutton.text = "SELECTED";
						if(!helpRunCheck()){
							loadingpage.gameObject.SetActive(true);
							Application.LoadLevel("level"+GameController.currentLevel);
						}
					}
					else if(GameController.COINSCOLLECTED >= truck2cost)
					{
						// A purchase only spends coins and saves the unlock; a second click is
						// needed to select the truck. Buying with exactly 40000 coins leaves 0.
						statusbutton.text = "PURCHASED";
						GameController.COINSCOLLECTED -= truck2cost;
						PlayerPrefs.SetInt("PLAYERMONEY",GameController.COINSCOLLECTED);
						coins.text = GameController.COINSCOLLECTED.ToString();
						// Saving a higher number also unlocks every cheaper truck, since ownership
						// is tested with >=.
						PlayerPrefs.SetInt("SAVEDTRUCK",2);
						savedtruck = 2;
					}
				}
				
				if(rayinfo.collider.name == "truck_3")
				{
					if(savedtruck >= 3)
					{
						Upgrade.truckNo = 3;
						statusbutton.text = "SELECTED";
						if(!helpRunCheck()){
							loadingpage.gameObject.SetActive(true);
							Application.LoadLevel("level"+GameController.currentLevel);
						}
					}
					else if(GameController.COINSCOLLECTED >= truck3cost)
					{
						statusbutton.text = "PURCHASED";
						GameController.COINSCOLLECTED -= truck3cost;
						PlayerPrefs.SetInt("PLAYERMONEY",GameController.COINSCOLLECTED);
						coins.text = GameController.COINSCOLLECTED.ToString();
						PlayerPrefs.SetInt("SAVEDTRUCK",3);
						savedtruck = 3;
					}
				}
				
				if(rayinfo.collider.name == "truck_4")
				{
					if(savedtruck >= 4)
					{
						Upgrade.truckNo = 4;
						statusbutton.text = "SELECTED";
						if(!helpRunCheck()){
							loadingpage.gameObject.SetActive(true);
							Application.LoadLevel("level"+GameController.currentLevel);
						}
					}
					else if(GameController.COINSCOLLECTED >= truck4cost)
					{
						statusbutton.text = "PURCHASED";
						GameController.COINSCOLLECTED -= truck4cost;
						PlayerPrefs.SetInt("PLAYERMONEY",GameController.COINSCOLLECTED);
						coins.text = GameController.COINSCOLLECTED.ToString();
						PlayerPrefs.SetInt("SAVEDTRUCK",4);
						savedtruck = 4;
					}					
				}

				if(rayinfo.collider.name == "truck_5")
				{
				
					if(savedtruck >= 5)
					{
						Upgrade.truckNo = 5;
						statusbutton.text = "SELECTED";
						if(!helpRunCheck()){
							loadingpage.gameObject.SetActive(true);
							Application.LoadLevel("level"+GameController.currentLevel);
						}
					}
					else if(GameController.COINSCOLLECTED >= truck5cost)
					{
						statusbutton.text = "PURCHASED";
						GameController.COINSCOLLECTED -= truck5cost;
						PlayerPrefs.SetInt("PLAYERMONEY",GameController.COINSCOLLECTED);
						coins.text = GameController.COINSCOLLECTED.ToString();
						PlayerPrefs.SetInt("SAVEDTRUCK",5);
						savedtruck = 5;
					}
				}				
			}			
			
			// Advance one slot, stopping at 4, then move the camera there and refresh the labels.
			if(nextbtn.GetScreenRect().Contains(Input.mousePosition))
			{
					indx = indx < 4 ? indx +1 : 4;
					iTween.MoveTo(cam.gameObject, iTween.Hash("x", xpositions[indx]));
					checkAndUpdateStatus(indx);
			}
			
			if(backbtn.GetScreenRect().Contains(Input.mousePosition))
			{
					// Step back one slot, stopping at 0.
					indx = indx > 0 ? indx -=1 : 0;	
					iTween.MoveTo(cam.gameObject, iTween.Hash("x",xpositions[indx]));				
					checkAndUpdateStatus(indx);
			}
			
			// Returns to the menu scene without showing the loading overlay.
			if(homebtn.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("menu");
			}
			
			if(store_btn.GetScreenRect().Contains(Input.mousePosition))
			{
			}			
			
			// The logo is found by name on each click rather than cached.
			if(GameObject.Find("elderialogo").guiTexture.GetScreenRect().Contains(Input.mousePosition))
			{
				MenuController.moregameslink();
			}			
		}
	
	}
	
}
