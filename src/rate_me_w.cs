/*
 * Sets up the rate-me window from GAME_UserInfos.bMustDo in Start: 0 moves both star groups to one
 * spot, hides the cherries and shows close; 1 shows close; 2 hides it. A click closes the window
 * through ServiceForMain.
 */
using UnityEngine;

public class rate_me_w : MonoBehaviour {

	public GameObject g_star_disabled;
	public GameObject g_star_yellow;
	public GameObject g_cherries;
	
	public GameObject btnClose;
	
	// Use this for initialization
	void Start () {
		if( GAME_UserInfos.bMustDo == 0 ){
			g_star_disabled.transform.localPosition = new Vector3( 252.5f, -28.26f, 0f );
			g_star_yellow.transform.localPosition = new Vector3( 252.5f, -28.26f, 0f );
			btnClose.SetActive( true );
			g_cherries.SetActive( false );
		}
		else if( GAME_UserInfos.bMustDo == 1 ){
			btnClose.SetActive( true );
		}
		else if( GAME_UserInfos.bMustDo == 2 ){
			btnClose.SetActive( false );
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(){
		ServiceForMain.instance.HideRateMeWindow( true );
	}
}
