using UnityEngine;

public class LabelNumCherriesStick1 : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Price shown with a leading minus, read once at Start.
		GetComponent<UILabel>().text = "-"  +  GAME_UserInfos. NumCherriesForStick1;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
