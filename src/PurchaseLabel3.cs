using UnityEngine;

public class PurchaseLabel3 : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Amount shown with a leading plus, read once at Start.
		GetComponent<UILabel>().text = "+"  +  GAME_UserInfos. NumCherriesForP3;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
