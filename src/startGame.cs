/*
 * Handles the start button: it stores its tween curve in shared status, and on the first click
 * removes help, hides buttons and loads SelectMode one second later.
 */
using UnityEngine;

public class startGame : MonoBehaviour {

	bool oneClick;

	// Use this for initialization
	void Start () 
	{
		GAME_Status.acFirstStart = GetComponent<TweenPosition>().animationCurve;
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnClick()
	{
		// Later clicks return, so the scene load is scheduled only once.
		if (oneClick)
			return;

		oneClick = true;

		if (FirstHelpMan.instance != null)
			Destroy(FirstHelpMan.instance);

		BtnShowHide.instance.HideButtons();
		Invoke("OpenSelectModeScene", 1.0f);
	}

	void OpenSelectModeScene()
	{
		Application.LoadLevel("SelectMode");
	}
}
