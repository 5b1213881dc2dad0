/*
 * On click, ignored while GAME_Status.bOneClick is set, it marks a shop visit and slides the main
 * scene out over 0.7 s. It loads the shop scene only after those 0.7 s, so the slide-out can
 * finish first.
 */
using UnityEngine;
using System.Security.Cryptography;

public class ShopButton : MonoBehaviour {

	public static ShopButton instance;
	
	void Awake(){
		instance = this;
	}

	void OnDestroy(){
		instance = null;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick(){
		if( GAME_Status.bOneClick ){
			return;
		}
		GAME_Status.bOneClick = true;

		GAME_Status.goShop = true;
		GAME_Status.bFromHome = false;

		GoShopAction();
	}


	public void GoShopAction(){
		if( ServiceForMain.instance != null ){
			ServiceForMain.instance.HideMainSceneAnimation(0.7f, true);
		}
		
		Invoke( "LoadShopLevel", 0.7f );
	}

	void LoadShopLevel(){
		Application.LoadLevel( "shop" );
	}
}
