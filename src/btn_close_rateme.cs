using UnityEngine;

public class btn_close_rateme : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		// Records that the review was dismissed, then hides the window with the quick close.
		GAME_UserInfos.ReviewedWhenNoMustDo = 1;
		ServiceForMain.instance.HideRateMeWindow( true );
		
	}
}
