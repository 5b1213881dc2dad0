/*
 * Fills one leaderboard row: name, score and rank labels, a rank-based background color, a color
 * tween that runs only on the local player's own row, and one device icon picked from deviceID.
 * LdbMan calls SetPlayerInfo once per row right after instantiating it.
 */
using UnityEngine;

public class PlayerInfoPin : MonoBehaviour {

	public UILabel playername;
	public UILabel Score;
	public UILabel lblRank;
	
	public UISprite rankColorSprite;
	
	
	public UISprite dvIOS;
	public UISprite dvAG; // Android Galaxy
	public UISprite dvAA; // Android Asus
	public UISprite dvAY; // Android Yogayon
	public UISprite dvAM; // Android Motorolla
	public UISprite dvAO; // Android Other DeviceType

	// Use this for initialization
	void Start () {
	
	}
	
	public void SetPlayerInfo(string username, int score, int deviceID, int rank)
	{
		playername.text = username;
		Score.text = score.ToString();
		lblRank.text = rank.ToString();

		// Ranks 1 to 3 get distinct tints; any other rank uses alpha 0, so the background stays
		// invisible unless the highlight tween below changes it.
		if(rank == 1)
		{
			rankColorSprite.color = new Color(1.0f, 0.98f, 0.25f, 1.0f);
		}
		else if(rank == 2)
		{
			rankColorSprite.color = new Color(1, 1, 1, 0.75f);
		}
		else if(rank == 3)
		{
			rankColorSprite.color = new Color(0.75f, 0.513f, 0, 1.0f);
		}
		else
		{
			rankColorSprite.color = new Color(0.75f, 0.513f, 0, 0);
		}
			
		// On the player's own row the tween runs from the rank color to a translucent blue, so
		// even an invisible rank-4 background is highlighted; other rows disable it.
		if(username == GAME_UserInfos.Username)
		{
			rankColorSprite.GetComponent<TweenColor>().from = rankColorSprite.color;
			rankColorSprite.GetComponent<TweenColor>().to = new Color(0.14f, 0.18f, 0.83f, 0.6f);
			rankColorSprite.GetComponent<TweenColor>().enabled = true;
		}
		else
		{
			rankColorSprite.GetComponent<TweenColor>().enabled = false;
		}
		// IDs 0 to 99 all show the iOS icon; other IDs must equal one of the GAME_Status
		// constants, and an ID matching none leaves every icon untouched.
		if(deviceID >= 0 && deviceID < 100)
		{
			dvIOS.gameObject.SetActive(true);
			dvAG.gameObject.SetActive(false);
			dvAA.gameObject.SetActive(false);
			dvAY.gameObject.SetActive(false);
			dvAM.gameObject.SetActive(false);
			dvAO.gameObject.SetActive(false);
		}
		else
		{
			if(deviceID == GAME_Status.dvAG)
			{
				dvIOS.gameObject.SetActive(false);
				dvAG.gameObject.SetActive(true);
				dvAA.gameObject.SetActive(false);
				dvAY.gameObject.SetActive(false);
				dvAM.gameObject.SetActive(false);
				dvAO.gameObject.SetActive(false);
			}else if(deviceID == GAME_Status.dvAA)
			{
				dvIOS.gameObject.SetActive(false);
				dvAG.gameObject.SetActive(false);
				dvAA.gameObject.SetActive(true);
				dvAY.gameObject.SetActive(false);
				dvAM.gameObject.SetActive(false);
				dvAO.gameObject.SetActive(false);
			}
			else if(deviceID == GAME_Status.dvAM)
			{
				dvIOS.gameObject.SetActive(false);
				dvAG.gameObject.SetActive(false);
				dvAA.gameObject.SetActive(false);
				dvAY.gameObject.SetActive(false);
				dvAM.gameObject.SetActive(true);
				dvAO.gameObject.SetActive(false);				
			}
			else if(deviceID == GAME_Status.dvAY)
			{
				dvIOS.gameObject.SetActive(false);
				dvAG.gameObject.SetActive(false);
				dvAA.gameObject.SetActive(false);
				dvAY.gameObject.SetActive(true);
				dvAM.gameObject.SetActive(false);
				dvAO.gameObject.SetActive(false);				
			}
			else if(deviceID == GAME_Status.dvAO)
			{
				dvIOS.gameObject.SetActive(false);
				dvAG.gameObject.SetActive(false);
				dvAA.gameObject.SetActive(false);
				dvAY.gameObject.SetActive(false);
				dvAM.gameObject.SetActive(false);
				dvAO.gameObject.SetActive(true);				
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
