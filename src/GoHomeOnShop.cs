using UnityEngine;

public class GoHomeOnShop : MonoBehaviour {

	public string loadScene;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	void OnClick ()
	{
		ShopCamera.instance.GoHomeAnimation ();
		// The 0.8 s delay lets the camera slide out before the scene loads.
		Invoke ("LoadFirstScene", 0.8f);
	}


	void LoadFirstScene()
	{
		Application.LoadLevel (loadScene);

	}
}
