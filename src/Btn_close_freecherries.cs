/*
 * Slides the free-cherry panel back down and re-enables the game-over buttons that the opening
 * button hid.
 */
using UnityEngine;

public class Btn_close_freecherries : MonoBehaviour
{
	public ControlTweenPosition free_cherry_w;
	
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	void OnClick()
	{
		free_cherry_w.StartAnimation(MoveAnimationType.UPTODOWN, false);
		
		ServiceForMain.instance.SetActiveButtonsOfGameOver(true);
		
	}
}
