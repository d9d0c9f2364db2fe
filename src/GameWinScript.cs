/*
 * Shows the level-win screen: Start lays out textures and labels, then computes and displays the
 * scores once. Update checks each mouse press against the home button, which loads the menu, and
 * against two areas that both call MenuController.moregameslink.
 */
using UnityEngine;

public class GameWinScript : MonoBehaviour {
	GUITexture moregamesbtn;


	int SCREEN_WIDTH, SCREEN_HEIGHT;
	GUITexture closebtn, replaybtn, lccar, fbshare, homebtn;
	GUIText tscore, lscore, coins;
	GUITexture pagebg;
	// Use this for initialization
	void Start () {
		SCREEN_WIDTH = Screen.width;
		SCREEN_HEIGHT =Screen.height;

		 pagebg=GameObject.Find("gamewinpagebg").guiTexture;
		pagebg.pixelInset=new Rect(0,0,SCREEN_WIDTH,SCREEN_HEIGHT);
		pagebg.transform.position=new Vector3(0,0,0);


		lccar=GameObject.Find("lcCar").guiTexture;
		lccar.pixelInset=new Rect(0,0,SCREEN_WIDTH*0.25f,SCREEN_WIDTH*0.25f);
		lccar.transform.position=new  Vector3(0.23f,0.31f,2f);

		moregamesbtn=GameObject.Find("moregames_lc").guiTexture;
		moregamesbtn.pixelInset=new Rect(0,0,SCREEN_WIDTH*0.13f,SCREEN_WIDTH*0.11f);
		moregamesbtn.transform.position=new  Vector3(0.17f,0,2f);

		homebtn=GameObject.Find("homebtn_texture").guiTexture;
		homebtn.pixelInset=new Rect(0,0,SCREEN_WIDTH*0.092f,SCREEN_WIDTH*0.095f);
		homebtn.transform.position=new  Vector3(0.72f,0.02f,2f);
	

		tscore=GameObject.Find("TotalScore").guiText;
		// All three labels use 5% of the screen height as their font size, rounded up.
		tscore.fontSize=Mathf.CeilToInt(SCREEN_HEIGHT*0.05f);
		lscore=GameObject.Find("LevelScore").guiText;
		lscore.fontSize=Mathf.CeilToInt(SCREEN_HEIGHT*0.05f);
		coins=GameObject.Find("Coins").guiText;
		coins.fontSize=Mathf.CeilToInt(SCREEN_HEIGHT*0.05f);

		tscore.gameObject.SetActive(true);
		tscore.transform.position=new Vector3(0.58f,0.36f,3f);
		lscore.transform.position=new Vector3(0.58f,0.49f,3f);
		coins.transform.position=new Vector3(0.65f,0.68f,3f);
		calculateAndShowScore();

	}
	
	void calculateAndShowScore () {
		// Random.Range with ints excludes the upper bound, so the bonus is 100 to 499; level 3
		// with a roll of 250 gives 3250.
		GameController.LEVELSCORE = GameController.currentLevel * 1000 + Random.Range(100,500);
		// The total grows each time this scene starts, so reloading the win screen adds another
		// level score.
		GameController.TOTALSCORE =GameController.TOTALSCORE + GameController.LEVELSCORE;
		tscore.text = ""+GameController.TOTALSCORE;
		lscore.text =""+GameController.LEVELSCORE;
		coins.text = ""+ GameController.COINSCOLLECTED;
	}
	
	// Update is called once per frame
	void Update () {


		if (Input.GetMouseButtonDown(0))
		{
			if (homebtn.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("menu");
			}
		if (moregamesbtn.GetScreenRect().Contains(Input.mousePosition))
			{
				MenuController.moregameslink();
			}
			// The logo is looked up by name on every press rather than cached in Start.
			if (GameObject.Find("gamesevrytimelogo").guiTexture.GetScreenRect().Contains(Input.mousePosition))
			{
				MenuController.moregameslink();
			}
		}






	}
}
