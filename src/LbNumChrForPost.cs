using UnityEngine;

public class LbNumChrForPost : MonoBehaviour {

	void Start () {
        // Set once in Start. A later change to NumCherriesForPost does not update the label.
        GetComponent<UILabel>().text = GAME_UserInfos.NumCherriesForPost.ToString();
	}
	
	void Update () {
	
	}
}
