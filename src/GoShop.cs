using UnityEngine;

public class GoShop : MonoBehaviour {
	
	private bool oneClick;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick ()
	{
		// Blocks repeat clicks. The 1 s delay lets the HideButtons animations run before the shop
		// loads. Needs BtnShowHide.instance to be set.
		if (oneClick)
			return;
		
		oneClick = true;
		BtnShowHide.instance.HideButtons();
		Invoke("OpenShopScene", 1.0f);
	}
	
	void OpenShopScene()
	{
		GAME_Status.bFromHome = true;
		GAME_Status.goShop = false;
		Application.LoadLevel("shop");
	}
}
