/*
 * Shows the level-complete overlay. Start finds its textures and texts, sizes them relative to the
 * screen and hides them all. showLCpage runs its body only once per scene, guarded by pageshown:
 * it fades in the background, slides the buttons in with iTween, computes and saves the score, and
 * then advances and saves the level number. Update handles clicks on play next (loads
 * "truckupgrade"), home (loads "menu") and more games; each responds only while its object is
 * active, so clicks do nothing before the page is shown.
 */
using UnityEngine;

public class LevelCompleteScript : MonoBehaviour
{
	GUITexture blackbg;
		GUITexture moregamesbtn;	
	public static LevelCompleteScript obj;
	int SCREEN_WIDTH;
	int SCREEN_HEIGHT;
	Color col;
		GUITexture lcbg;
		GUITexture closebtn;
		GUITexture replaybtn;
		GUITexture lccar;
		GUITexture playnextbtn;
		GUITexture homebtn;
		GUIText tscore;
		GUIText lscore;
		GUIText coins;
	
	bool pageshown;
	// Use this for initialization
	void Start ()
	{
        pageshown = false;
		obj = this;
		SCREEN_WIDTH=Screen.width;
		SCREEN_HEIGHT=Screen.height;
		blackbg=GameObject.Find("blackbg2").guiTexture;
		// The backdrop is 1.1 screen widths wide, a little left of the origin, with alpha 0.4, so
		// it dims the whole screen behind the page.
		blackbg.pixelInset =new Rect(0, 0,SCREEN_WIDTH * 1.1f, SCREEN_HEIGHT);
		blackbg.transform.position=new Vector3(-0.01f,0,20);
		col=blackbg.color;
		col.a=0.4f;
		blackbg.color=col;	
		
		lcbg=GameObject.Find("lcbg").guiTexture;
		lcbg.pixelInset =new Rect(0, 0,SCREEN_WIDTH * 0.8f, SCREEN_HEIGHT);
		lcbg.transform.position=new Vector3(0.09f,0,21);	
		
		lccar=GameObject.Find("lcCar").guiTexture;
		lccar.pixelInset =new Rect(0, 0,SCREEN_WIDTH*0.25f, SCREEN_WIDTH*0.25f);
		lccar.transform.position=new Vector3(0.23f,0.23f,22);
        moregamesbtn = GameObject.Find("moregames_lc").guiTexture;
        moregamesbtn.pixelInset = new Rect(0, 0, SCREEN_WIDTH * 0.13f, SCREEN_WIDTH * 0.11f);
        moregamesbtn.transform.position = new Vector3(0.17f, 0, 22);
		playnextbtn=GameObject.Find("playnext").guiTexture;
		playnextbtn.pixelInset =new Rect(0, 0,SCREEN_WIDTH*0.13f, SCREEN_WIDTH*0.13f);
		playnextbtn.transform.position=new Vector3(0.51f,0.04f,22);	
		
		homebtn=GameObject.Find("homebtn_texture").guiTexture;
		homebtn.pixelInset =new Rect(0, 0,SCREEN_WIDTH * 0.092f, SCREEN_WIDTH*0.095f);
		homebtn.transform.position=new Vector3(0.18f,0.19f,22);
		tscore=GameObject.Find("TotalScore").guiText;
		lscore=GameObject.Find("LevelScore").guiText;
		coins= GameObject.Find("Coins").guiText;
		hideLCpage();
	}
	
	/// <summary>
	/// pageshown makes repeated calls harmless; without it, currentLevel would be incremented and
	/// the score added more than once.
	/// </summary>
	public void showLCpage(){
		if(!pageshown)
		{
			pageshown=true;
			blackbg.gameObject.SetActive(true);			
			lcbg.gameObject.SetActive(true);
			// Alpha is set to 0 before the fade so lcbg fades in from fully transparent.
			col=lcbg.color;
			col.a=0;
			lcbg.color=col;
			iTween.FadeTo(lcbg.gameObject, iTween.Hash("alpha", 1, "time", 1));			
			lccar.gameObject.SetActive(true);
            moregamesbtn.gameObject.SetActive(true);
            // Each button starts off screen and then slides in with staggered delays (0.8, 0.1 and
            // 0.9 seconds), so they arrive one after another.
            moregamesbtn.transform.position = new Vector3(-1.01f, 0, 22);
            iTween.MoveTo(moregamesbtn.gameObject, iTween.Hash("x", -0.01f, "time", 0.5f, "delay", 0.8f));
						
            playnextbtn.gameObject.SetActive(true);
			playnextbtn.transform.position=new Vector3(0.7802441f, -0.5f,22);			
			// When the play-next slide finishes, iTween calls showadmob on this GameObject.
			iTween.MoveTo( playnextbtn.gameObject,iTween.Hash("y",0.02985114f,"time",0.8f,"delay",0.1f,"onComplete","showadmob","onCompleteTarget",gameObject));			
			
			homebtn.gameObject.SetActive(true);
			homebtn.transform.position=new Vector3(-1.5f,0.02f,22);
			iTween.MoveTo( homebtn.gameObject,iTween.Hash("x",0.1f,"time",0.5f,"delay",0.9f));
			
			tscore.gameObject.SetActive(true);
			tscore.transform.position= new Vector3(0.58f, 0.24f, 50);
			tscore.fontSize = Mathf.CeilToInt(SCREEN_HEIGHT * 0.06f);
			
			lscore.gameObject.SetActive(true);
			lscore.transform.position= new Vector3(0.58f, 0.42f, 50);
			lscore.fontSize=Mathf.CeilToInt(SCREEN_HEIGHT * 0.06f);
			
			coins.gameObject.SetActive(true);
			coins.transform.position= new Vector3(0.65f, 0.695f, 50);
			coins.fontSize=Mathf.CeilToInt(SCREEN_HEIGHT * 0.04f);
			
			
			// The score is computed before the level number is incremented, so it uses the level
			// just completed.
			calculateAndShowScore();
			Invoke("delayScore",0.5f);
			
			// Saving the incremented value under "LEVELNO" records the next level as reached; for
			// example, completing level 3 stores 4.
			GameController.currentLevel++;
			PlayerPrefs.SetInt ("LEVELNO", GameController.currentLevel);	
		}		
	}
	
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so level 3 scores 3100 to 3499. The score
	/// is added to the running total, and money and total are saved under the same keys that
	/// GameController.fetchSavedScore reads.
	/// </summary>
	void calculateAndShowScore(){
		GameController.LEVELSCORE=GameController.currentLevel*1000+Random.Range(100,500);
		GameController.TOTALSCORE=GameController.TOTALSCORE+GameController.LEVELSCORE;
		tscore.text=GameController.TOTALSCORE.ToString();
		lscore.text=GameController.LEVELSCORE.ToString();
		coins.text=GameController.COINSCOLLECTED.ToString();		
		PlayerPrefs.SetInt ("PLAYERMONEY", GameController.COINSCOLLECTED);
		PlayerPrefs.SetInt ("CT_TOTALSCORE", GameController.TOTALSCORE);
	}
	public void hideLCpage()
	{
		pageshown=false;
		blackbg.gameObject.SetActive(false);
		lcbg.gameObject.SetActive(false);
		lccar.gameObject.SetActive(false);
        moregamesbtn.gameObject.SetActive(false);
		playnextbtn.gameObject.SetActive(false);
		homebtn.gameObject.SetActive(false);
		tscore.gameObject.SetActive(false);
		lscore.gameObject.SetActive(false);
		coins.gameObject.SetActive(false);
	}
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{		
			if(playnextbtn.GetScreenRect().Contains(Input.mousePosition) && playnextbtn.gameObject.activeInHierarchy)
			{		
				Application.LoadLevel("truckupgrade");
			}			
			if(homebtn.GetScreenRect().Contains(Input.mousePosition) && homebtn.gameObject.activeInHierarchy)
			{		
				Application.LoadLevel("menu");
			}
            if (moregamesbtn.GetScreenRect().Contains(Input.mousePosition) && moregamesbtn.gameObject.activeInHierarchy)
            {
                MenuController.moregameslink();
            }
		}
	}
}
