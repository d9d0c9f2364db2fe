/*
 * A texture button toggles between fullscreen and a window, reusing the sizes captured in Start.
 */
using UnityEngine;

public class JSwitchFS : MonoBehaviour {
	public Texture2D toFS,toWin;
	int winx, winy, fsx, fsy,refresh;
	
	void Start() {
		Resolution res=Screen.currentResolution;
		fsx=res.width; fsy=res.height; refresh=res.refreshRate;
		winx=Screen.width; winy=Screen.height;
		if(Screen.fullScreen){
			// If the game starts fullscreen, the window size is reduced; a width of 1920 gives
			// 640, and 600 gives 592.
			winx=winx<680 ? winx-8 : 640;
			winy=winy<520 ? winy-40 : 480;
		}
	}
	
	void OnGUI() {
		if(GUI.Button(new Rect(16,16,34,24),(Screen.fullScreen)?toWin:toFS,GUIStyle.none)){
			if(Screen.fullScreen){
				Screen.SetResolution(winx,winy,false,refresh);
			}else{
				Screen.SetResolution(fsx,fsy,true,refresh);
			}
		}
	}
}
