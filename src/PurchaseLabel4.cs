using UnityEngine;

public class PurchaseLabel4 : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Amount shown with a leading plus, read once at Start.
		GetComponent<UILabel>().text = "+"  +  GAME_UserInfos. NumCherriesForP4;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
