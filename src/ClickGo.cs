/*
 * Clicking flips GAME_Status.goShop, asks ShopCamera to tween to the matching view, then redraws
 * this button's arrow and colour from the new flag.
 */
using UnityEngine;

public class ClickGo : MonoBehaviour {

	public UILabel btnLabel;
	public UILabel shopLabel;
	public UILabel storeLabel;
	// Use this for initialization
	void Start () {

		ChangeTextAndColor ();
	}

	void ChangeTextAndColor()
	{
		if (GAME_Status.goShop) 
		{
			// The TweenColor start colour is set too, so its animation begins from the colour now
			// shown.
			btnLabel.text = "->";
			btnLabel.color = storeLabel.color;
			btnLabel.GetComponent<TweenColor>().from = storeLabel.color;
		}
		else
		{
			btnLabel.text = "<-";
			btnLabel.color =shopLabel.color;
			btnLabel.GetComponent<TweenColor>().from = shopLabel.color;

		}
	}
	// Update is called once per frame
	void Update () {
	}

	void OnClick() 
	{
		if (GAME_Status.goShop) 
		{
			// The flag changes before ChangeCamera is called because ChangeCamera reads goShop to
			// pick its target.
			GAME_Status.goShop = false;
			ShopCamera.instance.ChangeCamera(false);
		}
		else 
		{
			GAME_Status.goShop = true;
			ShopCamera.instance.ChangeCamera(false);

		}
		ChangeTextAndColor ();

	}

}
