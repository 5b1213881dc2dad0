using UnityEngine;

public class LbNumChrForVideo : MonoBehaviour {

	void Start () {
        // Set once in Start. A later change to NumCherriesForWatchVideo does not update the label.
        GetComponent<UILabel>().text = GAME_UserInfos.NumCherriesForWatchVideo.ToString();
	}
	
	void Update () {
	
	}
}
