using UnityEngine;

/// <summary>
/// Called every frame once the truck is past EndPoint; hands on to the level-complete page once per
/// level load, since that page raises currentLevel.
/// </summary>
public class ShareFactScript : MonoBehaviour {
	public static ShareFactScript obj;
	bool shown;
	
	void Start () {
		obj=this;
		shown=false;
	}
	
	public void showFactNo(int level){
		if(shown){
			return;
		}
		shown=true;
		GameController.obj.showAndPlayLC();
	}
}
