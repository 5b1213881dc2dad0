/*
 * Opens the free-cherry panel: activates it, slides it up from below, refreshes its rate button
 * and both social buttons' enabled state, then hides the game-over buttons until the close button
 * restores them.
 */
using UnityEngine;

public class BtnFreeCherry : MonoBehaviour
{
	public ControlTweenPosition free_cherry_w;
	public Btn_fb_sw btn_fb_sw;
	public Btn_tt_tw btn_tt_tw;
	
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	void OnClick()
	{
		free_cherry_w.gameObject.SetActive(true);
		
		Debug.Log("-------- : Free Cherry ---------- start + ");

		free_cherry_w.StartAnimation(MoveAnimationType.DOWNTOUP);
		
		free_cherry_w.GetComponent<Free_cherry_w>().RearrangeRateButton();
		
		btn_tt_tw.CheckEnablable();
		btn_fb_sw.CheckEnablable();
		
		Debug.Log("-------- : Free Cherry ---------- SetActiveButtonsOfGameOver +");

		ServiceForMain.instance.SetActiveButtonsOfGameOver(false);
		
	}
}
