using UnityEngine;

public class LabelNumCherriesWhiteCharacter : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Price shown with a leading minus, read once at Start.
		GetComponent<UILabel>().text = "-"  +  GAME_UserInfos. NumCherriesForCharacter;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
