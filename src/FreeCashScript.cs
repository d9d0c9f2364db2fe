/*
 * Builds a free-coins screen whose textures are sized from the screen width and placed in viewport
 * coordinates, and starts a coroutine that fetches a store identifier over HTTP. Update then polls
 * each mouse press: two buttons load other scenes, and three icons each schedule a coin grant five
 * seconds later. All three grant methods add to the shared GameController.COINSCOLLECTED, save it
 * to PlayerPrefs and refresh the coins label. The static flags stop the same reward from being
 * claimed twice.
 */
using UnityEngine;
using System.Collections;

public class FreeCashScript : MonoBehaviour {

    /// <summary>
    /// The third icon builds its store link from this value, so it keeps this default until the
    /// download replaces it, and keeps it for good if the request fails.
    /// </summary>
    private string gameID = "com.calvivia.freeball3d2";
    GUITexture bg, icon1, icon2, icon3;
    GUITexture icon_text1, icon_text2, icon_text3;
    GUITexture homebtn, buycashbtn,moneybag;
    GUIText coins;
    int SWIDTH, SHEIGHT;
    /// <summary>
    /// Static, so the flags survive scene reloads and each reward is claimable once per run of the
    /// app; they are not written to PlayerPrefs.
    /// </summary>
    static bool addedDownloadMoney=false,addedShareMoney = false, addedLikeMoney = false;

    void Start()
    {
     
        SWIDTH = Screen.width;
        SHEIGHT = Screen.height;

        bg = GameObject.Find("pagebg").guiTexture;
        // pixelInset is in pixels while position is in viewport units, so (0,0) anchors the
        // inset's corner at the bottom-left of the screen.
        bg.pixelInset = new Rect(0, 0, SWIDTH, SHEIGHT);
        bg.transform.position = new Vector3(0, 0, 0);

        icon1 = GameObject.Find("icon_tgames").guiTexture;
        // Icon size follows screen width only; at a width of 1280 each icon is 281.6 by 320
        // pixels, and the icons sit 0.285 of the screen apart.
        icon1.pixelInset = new Rect(0, 0, SWIDTH * 0.22f, SWIDTH * 0.25f);
        icon1.transform.position = new Vector3(0.11f, 0.37f, 1f);

        icon2 = GameObject.Find("icon2").guiTexture;
        icon2.pixelInset = new Rect(0, 0, SWIDTH * 0.22f, SWIDTH * 0.25f);
        icon2.transform.position = new Vector3(0.395f, 0.37f, 1f);

        icon3 = GameObject.Find("icon3").guiTexture;
        icon3.pixelInset = new Rect(0, 0, SWIDTH * 0.22f, SWIDTH * 0.25f);
        icon3.transform.position = new Vector3(0.68f, 0.37f, 1f);

        icon_text1 = GameObject.Find("text1").guiTexture;
        icon_text1.pixelInset = new Rect(0, 0, SWIDTH * 0.09f, SWIDTH * 0.04f);
        icon_text1.transform.position = new Vector3(0.18f, 0.27f, 1f);

        icon_text2 = GameObject.Find("text2").guiTexture;
        icon_text2.pixelInset = new Rect(0, 0, SWIDTH * 0.11f, SWIDTH * 0.04f);
        icon_text2.transform.position = new Vector3(0.45f, 0.27f, 1f);

        icon_text3 = GameObject.Find("text3").guiTexture;
        icon_text3.pixelInset = new Rect(0, 0, SWIDTH * 0.14f, SWIDTH * 0.04f);
        icon_text3.transform.position = new Vector3(0.73f, 0.27f, 1f);

        homebtn = GameObject.Find("homebtn_texture").guiTexture;
        homebtn.pixelInset = new Rect(0, 0, SWIDTH * 0.1f, SWIDTH * 0.1f);
        homebtn.transform.position = new Vector3(0.02f, 0.02f, 1f);

        buycashbtn = GameObject.Find("buycashbtn").guiTexture;
        buycashbtn.pixelInset = new Rect(0, 0 ,SWIDTH * 0.11f, SWIDTH * 0.04f);
        buycashbtn.transform.position = new Vector3(0.88f, 0.86f, 0.7f);

        moneybag = GameObject.Find("moneybag").guiTexture;
        moneybag.pixelInset = new Rect(0, 0, SWIDTH * 0.05f, SWIDTH * 0.05f);
        // The z values set the layering among these GUI elements, so the money bag is drawn above
        // the buy-cash button.
        moneybag.transform.position = new Vector3(0.945f, 0.91f, 2.7f);

        coins = GameObject.Find("Coins").guiText;
        // Font size is 4% of the height, rounded up; a height of 720 gives CeilToInt(28.8) = 29.
        coins.fontSize = Mathf.CeilToInt(SHEIGHT * 0.04f);
        coins.transform.position = new Vector3(0.95f, 0.985f, 3f);
        coins.text = GameController.COINSCOLLECTED + "";

        StartCoroutine("getMoreGamesPhpData");
    }

    IEnumerator getMoreGamesPhpData()
    {
        print("prirovex Loading Data from php");
        WWWForm form = new WWWForm();
        form.AddField("gamename", "cartransporter3d");
        WWW downloader = new WWW("http://bribevia.example/apps/moregames/dg.php", form);
        // Suspends the coroutine until the request completes, so the lines below see the finished
        // response.
        yield return downloader;
        if (downloader.error == null)
        {
            print("prirovex Data free cash downlo=" + downloader.text);
            // The whole response body becomes the identifier as-is, with no trimming or checks.
            gameID = downloader.text;

        }
        else
        {
            print("prirovex error getting dggame data: " + downloader.error + downloader.text);
        }
    }

	// Update is called once per frame
	void Update () {

        // Only the frame of the press is handled; Input.mousePosition and GetScreenRect both count
        // pixels from the bottom-left, so they can be compared directly.
        if (Input.GetMouseButtonDown(0))
        {
            if (homebtn.GetScreenRect().Contains(Input.mousePosition))
            {
                Application.LoadLevel("menu");
            }
            if (buycashbtn.GetScreenRect().Contains(Input.mousePosition))
            {
                Application.LoadLevel("buycash");
            }

            // The flag is set at the moment of the tap, so taps during the five-second wait cannot
            // queue a second grant.
            if ((icon1.GetScreenRect().Contains(Input.mousePosition)) && (!addedLikeMoney))
            {
                addedLikeMoney = true;
                Application.OpenURL("https://www.facebook.com/calvivia");
                // Invoke calls by method name; the call is dropped if this object is destroyed
                // first, for example by leaving the scene within five seconds, while the flag
                // stays set.
                this.Invoke("givemoneyLike",5);
            }
            if ((icon2.GetScreenRect().Contains(Input.mousePosition)) && (!addedShareMoney))
            {
               // This icon opens no page; it only schedules the grant.
               this.Invoke("givemoneyShare", 5);
                addedShareMoney = true;
            }
            if ((icon3.GetScreenRect().Contains(Input.mousePosition)) && (!addedDownloadMoney))
            {
                Application.OpenURL("market://details?id="+gameID);
                this.Invoke("givemoneyDownload", 5);
                addedDownloadMoney = true;
            }
        }


	}
    /// <summary>
    /// Adds 2500 coins, so a total of 500 becomes 3000, then saves the total under PLAYERMONEY and
    /// updates the label.
    /// </summary>
    void givemoneyDownload()
    {
        GameController.COINSCOLLECTED += 2500;
        PlayerPrefs.SetInt("PLAYERMONEY", GameController.COINSCOLLECTED);
        coins.text = GameController.COINSCOLLECTED + "";
    
    }
    /// <summary>
    /// Same steps as the download reward, with 1000 coins.
    /// </summary>
    void givemoneyShare()
    {
        GameController.COINSCOLLECTED +=1000;
        PlayerPrefs.SetInt("PLAYERMONEY", GameController.COINSCOLLECTED);
        coins.text = GameController.COINSCOLLECTED + "";
    }
    void givemoneyLike()
    {
        GameController.COINSCOLLECTED += 1000;
        PlayerPrefs.SetInt("PLAYERMONEY", GameController.COINSCOLLECTED);
        coins.text = GameController.COINSCOLLECTED + "";
    }
}
