using UnityEngine;

public class LbNumCherForRate : MonoBehaviour {

	void Start () {
        // Set once in Start. A later change to NumCherriesForRateMe does not update the label.
        GetComponent<UILabel>().text = GAME_UserInfos.NumCherriesForRateMe.ToString();
	}
	
	void Update () {
	
	}
}
