using UnityEngine;

public class CloseLbd : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Closing the leaderboard brings back the game-over buttons.
	/// </summary>
	void OnClick()
	{
		LdbMan.instance.CloseAnimaion();
		ServiceForMain.instance.SetActiveButtonsOfGameOver(true);
	}
}
