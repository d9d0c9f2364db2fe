/*
 * Builds the main menu. Start fills in missing PlayerPrefs entries and sizes each GUI texture from
 * the screen size. It places each texture away from its final spot and lets iTween slide it in
 * with staggered delays, then shows the saved coin count. Update tests each left-button press
 * against the button rectangles and loads the matching scene or opens an external page.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {
	
	//textures
	GUITexture title;
	
	GUITexture play_btn;//btn textures
	GUITexture settings_btn;
	GUITexture store_btn;
	GUITexture moregames_btn;
	GUITexture helpbutton;
	
	GUITexture buycashbtn;
	GUITexture moneybag;
	int SCREEN_WIDTH;
	int SCREEN_HEIGHT;
	
	GUIText coins;
	
	void Start(){
		//init player prefs
		//init noads
		if (!PlayerPrefs.HasKey(GameEnums.NoAdsDone)) {
			PlayerPrefs.SetString(GameEnums.NoAdsDone,"false");
		}
	
		//init score
		if (!PlayerPrefs.HasKey(GameEnums.Score)) {
			PlayerPrefs.SetInt(GameEnums.Score,0);
		}

		// Cleared on every menu load and set only when the help scene is opened from this menu.
		GameController.run_from_menu = false;
		
		//textures
		SCREEN_WIDTH = Screen.width;
		SCREEN_HEIGHT = Screen.height;
		
		
		title = GameObject.Find("title").guiTexture;
		// Both sides scale with screen width so the title keeps a 3:2 shape; at width 1000 it is
		// 480 by 320 pixels.
		title.pixelInset = new Rect(0,0,SCREEN_WIDTH*.48f,SCREEN_WIDTH*.32f);
		title.transform.position = new Vector3(0,1,0);
		// Starts at the top edge of the viewport (y 1) and springs down to y 0.45 after a 0.1 s
		// delay.
		iTween.MoveTo(title.gameObject,iTween.Hash("y",.45f,"time",.8f,"delay",.1f,"easeType",iTween.EaseType.spring));
		
	
		play_btn = GameObject.Find("play_texture").guiTexture;
		play_btn.pixelInset = new Rect(0,0,SCREEN_WIDTH*.45f,SCREEN_WIDTH*.3f);
		play_btn.transform.position = new Vector3(.58f,-.5f,.5f);
		// The play button starts below the screen and arrives last among the sliding textures,
		// after a 0.9 s delay.
		iTween.MoveTo(play_btn.gameObject,iTween.Hash("y",-.19f,"time",.5f,"delay",.90f,"easeType",iTween.EaseType.spring));
		
		
		iTween.FadeTo(GameObject.Find("gamesevrytimelogo"),iTween.Hash("alpha",1,"time",.8));

		
		moregames_btn = GameObject.Find("moregames_texture").guiTexture;
		moregames_btn.pixelInset = new Rect(0,0,SCREEN_WIDTH*.13f,SCREEN_WIDTH*.12f);
		moregames_btn.transform.position = new Vector3(.2353784f,-.44f,.6f);
		iTween.MoveTo(moregames_btn.gameObject,iTween.Hash("y",-.03f,"time",.7f,"delay",1.9f,"easeType",iTween.EaseType.easeOutBack));
		
		helpbutton = GameObject.Find("helpbutton").guiTexture;
		helpbutton.pixelInset = new Rect(0,0,SCREEN_WIDTH*.105f,SCREEN_WIDTH*.115f);
		helpbutton.transform.position = new Vector3(1.1f,-.01f,.6f);
		iTween.MoveTo(helpbutton.gameObject,iTween.Hash("x",.875f,"time",.7f,"delay",1f,"easeType",iTween.EaseType.easeOutBack));
		
		settings_btn = GameObject.Find("settings_texture").guiTexture;
		settings_btn.pixelInset = new Rect(0,0,SCREEN_WIDTH*.11f,SCREEN_WIDTH*.11f);
		settings_btn.transform.position = new Vector3(-.2f,0,.6f);
		iTween.MoveTo(settings_btn.gameObject,iTween.Hash("x",.6f,"time",.8f,"delay",1f,"easeType",iTween.EaseType.spring));
		
		//setting up the buy coins things
		buycashbtn = GameObject.Find("buycashbtn").guiTexture;
		// The buy-coins button and money bag are placed directly, with no tween.
		buycashbtn.pixelInset = new Rect(0,0,SCREEN_WIDTH*.11f,SCREEN_WIDTH*.04f);
		buycashbtn.transform.position = new Vector3(.88f,.86f,.7f);
	
		//money bag texture
		moneybag = GameObject.Find("moneybag").guiTexture;
		moneybag.pixelInset = new Rect(0,0,SCREEN_WIDTH*.05f,SCREEN_WIDTH*.05f);
		moneybag.transform.position = new Vector3(.945f,.91f,2.7f);
		
		//coins text
		coins = GameObject.Find("Coins").guiText;
		// Font size is 4% of screen height rounded up; a height of 768 gives 30.72, so 31.
		coins.fontSize = Mathf.CeilToInt(SCREEN_HEIGHT*.04f); 
		coins.transform.position = new Vector3(.95f,.985f,3f);
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a new player shows 0 coins.
		GameController.COINSCOLLECTED = PlayerPrefs.GetInt("PLAYERMONEY");
		coins.text = GameController.COINSCOLLECTED.ToString();
	}
	
	
	//functions
	public static void moregameslink(){
		// ExternalEval runs the script in the browser page hosting the player; '_self' opens the
		// page in the same window.
		Application.ExternalEval("window.open('http://www.arcade-portal.example','_self')");
	}
	void Update () {
		// Each check is a separate if, so every rectangle under the pointer is handled on the same
		// press; the logo is looked up by name on each click.
		if(Input.GetMouseButtonDown(0)){
			if(play_btn.GetScreenRect().Contains(Input.mousePosition)){
				Application.LoadLevel("selectlevel");
			}
			if(helpbutton.GetScreenRect().Contains(Input.mousePosition)){
				GameController.run_from_menu = true;
				Application.LoadLevel("help");
			}
			if(settings_btn.GetScreenRect().Contains(Input.mousePosition)){
				Application.LoadLevel("settings");
			}
			if(moregames_btn.GetScreenRect().Contains(Input.mousePosition)){
				moregameslink();
			}
			if(GameObject.Find("gamesevrytimelogo").guiTexture.GetScreenRect().Contains(Input.mousePosition)){
				moregameslink();
			}
		}
	}
}
