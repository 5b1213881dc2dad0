using UnityEngine;

public class LabelNumCherriesNoAds : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Price shown with a leading minus, read once at Start.
		GetComponent<UILabel>().text = "-"  +  GAME_UserInfos. NumCherriesForNoAds;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
