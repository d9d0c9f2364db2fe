/*
 * Asks a server whether to show a promo image. A reply that parses to 1 downloads the image and
 * shows it full screen with a Close button; any other reply or error loads the menu scene. Closing
 * it destroys the image, disables this script and loads the menu. A tap released on the image
 * outside the Close area opens a more-games page.
 */
using UnityEngine;
using System.Collections;


public class ImageLoader : MonoBehaviour
{
    private GameObject menuImg;

    private IEnumerator getShowImageFlag()
    {
        print("prirovex Loading Data from php to get value on/off");
        WWWForm form = new WWWForm();
        form.AddField("gamename", "com.calvivia.cartransporter3d");
	    // A non-empty form makes this a POST, and the game id goes both in the query string and in
	    // the form field.
	    WWW downloader = new WWW("http://bribevia.example/apps/moregames/menu_adv.php?gameid=com.calvivia.cartransporter3d", form);
        yield return downloader;
        if (downloader.error == null)
        {
	   	 print("prirovex Data successfully collected=" + downloader.data);
        int val_h;
        // If parsing fails, val_h is left at 0, so an empty or non-numeric reply takes the menu
        // branch.
        int.TryParse(downloader.data, out val_h);

        if(val_h==1){
        Debug.Log("call to load Image");
	    StartCoroutine(LoadImage("http://bribevia.example/apps/moregames/adv/main.jpg"));}
	    else {Debug.Log("call to menu bcz of loadimage is off");
         Application.LoadLevel ("menu");
        
        }
       
        }
	else
	{ 
 	   Debug.Log("show image is off-- connecting to mainmenu");
        Application.LoadLevel("menu");
	}
    }



    private IEnumerator LoadImage(string imgg)
    {
   Debug.Log("----- IEnumerator LoadImage----:imgg");

    	WWW www2 = new WWW(imgg);
        yield return www2;

	    if (www2.error == null)
        {
       
        menuImg = new GameObject();
        menuImg.AddComponent<GUITexture>();
        // Scale is zero so the GUITexture's pixel size comes from pixelInset alone.
        menuImg.transform.localScale = Vector3.zero;
        menuImg.guiTexture.pixelInset = new Rect(0, 0, Screen.width , Screen.height);
        menuImg.transform.position = new Vector3(0,0,11);
        menuImg.guiTexture.texture= www2.texture;
		}
        else
        {
            Application.LoadLevel("menu");
		    print("prirovex pic png NOT loaded=" + imgg);
        }

    }


    void Start()
    {
        StartCoroutine(getShowImageFlag());
       
    }

    public void loadImage(string url)
    {
  Debug.Log("------ loadImage ----------");
      menuImg = new GameObject();
      menuImg.AddComponent<GUITexture>();
      menuImg.transform.localScale = Vector3.zero;
    
   menuImg.guiTexture.pixelInset = new Rect(0,0, Screen.width , Screen.height);
   menuImg.transform.position = new Vector3(0,0,11);
    StartCoroutine(LoadImage(url));
    }



    /// <summary>
    /// Show the loaded image in a GUITexture
    /// </summary>
    public void showImage()
    {
        menuImg.guiTexture.enabled = true;
    }

    // very simple close button
    void OnGUI()
    {
        // The button exists only while menuImg is set, which Start reaches only after a successful
        // download.
        if (menuImg != null)
        {
            // GUI coordinates start at the top-left, so this button is 10 pixels from the top at
            // the right edge.
            if (GUI.Button(new Rect(Screen.width-110 , 10, 100f, 50f), "Close"))
            {
                Destroy(menuImg);
                // Disable this script
                this.enabled = false;
                // Disabling the script first stops OnGUI and Update from running on any further
                // frames.
                Application.LoadLevel("menu");
            }
        }
    }


void Update () {
	if (Input.GetMouseButtonUp(0)) {
		MovementControl(Input.mousePosition);
	}
}




/// <summary>
/// mousePosition counts from the bottom, so a rect starting at Screen.height-60 covers the same
/// pixels as the Close button drawn 10 to 60 pixels from the top.
/// </summary>
void MovementControl(Vector2 position) {
	
	// A tap anywhere on the image but the Close button opens the more-games page, and it fires on
	// release rather than press.
	if (menuImg != null && menuImg.guiTexture.GetScreenRect().Contains(position)
		&& !new Rect(Screen.width-110, Screen.height-60, 100f, 50f).Contains(position)) {
			Application.OpenURL("http://bribevia.example/apps/moregames/index.php");
	}
}

}
