/*
 * Runs the main menu's entrance and exit animations. Start shows the white character, slides
 * AllObjects up from 300 units below its saved spot, puts each button at its tween start, and sets
 * the play button to rise 500 units. Other scripts reach HideButtons through the static instance;
 * it plays the button tweens in reverse, sends the play button down and slides the labels off to
 * the sides. GAME_Status.bFirstOpened stretches durations and delays to fStartDelayTime, and Start
 * clears it at the end. The stick label then runs a chain of Invoke calls: position, then rotation
 * 0.7 s later, then scale 0.7 s after that.
 */
using UnityEngine;

public class BtnShowHide : MonoBehaviour {

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null whenever no menu object is alive.
	/// GoShop calls HideButtons through it.
	/// </summary>
	public static BtnShowHide instance = null;

	public GameObject AllObjects = null;
	
	public GameObject lblStick;
	public TweenPosition lblExpert;
	public CharacterController whiteCharacter;
	public CharacterController blackCharacter;
	public UILabel lb_qm;
	
	public TweenPosition playBtn;
	public GameObject[] otherBtns ;

	private CharacterController currentCharacter;
	/// <summary>
	/// Keeps the play button's own curve. Start swaps in the curve from otherBtns[5] for the
	/// entrance, and FinishedPlayMoveAnimation puts this one back for the bob.
	/// </summary>
	private AnimationCurve orgPlayBtnCurve;
	private int nStatus = 0;
	private Vector3 orgPosObjects;

	private float fStartDelayTime = 1.0f;

	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {
		currentCharacter = whiteCharacter;
		blackCharacter.gameObject.SetActive(false);
		currentCharacter.JumpAction();
		
		orgPosObjects = AllObjects.gameObject.transform.position;
		// The resting position is saved first, so the MoveTo below carries the objects back up to
		// where they were placed, over 1.5 s.
		AllObjects.gameObject.transform.position = AllObjects.gameObject.transform.position + new Vector3(0, -300.0f, 0);
		iTween.MoveTo(AllObjects, orgPosObjects, 1.5f);
		
		for( int i=0; i<otherBtns.Length; i++ )
		{
			TweenPosition tweenPos = otherBtns[i].GetComponent<TweenPosition>();
			if (tweenPos != null)
			{
				// Puts the button at its tween's start point, so the entrance plays from there and
				// the button doesn't sit at its final spot first.
				otherBtns[i].gameObject.transform.localPosition = tweenPos.from;
				if( GAME_Status.bFirstOpened )
				{
					tweenPos.duration = fStartDelayTime;
				}
			}
		}
		
		if (playBtn != null)
		{
			orgPlayBtnCurve = playBtn.animationCurve;
			// Needs otherBtns to hold at least six entries, and index 5 must carry a
			// TweenPosition.
			playBtn.animationCurve = otherBtns[5].GetComponent<TweenPosition>().animationCurve;
			// Both ends come from the position set in the scene. For example, a resting y of 100
			// gives from = -400 and to = 100.
			playBtn.from = playBtn.transform.localPosition + new Vector3(0, -500.0f, 0);
			playBtn.to = playBtn.transform.localPosition;

			playBtn.style = UITweener.Style.Once;

			playBtn.transform.localPosition = playBtn.from;
			if( GAME_Status.bFirstOpened )
			{
				playBtn.duration = fStartDelayTime;
			}
		}
		
		StartAnimationStickLabel();

		// Cleared last, so StartAnimationStickLabel above still sees the first-open value.
		GAME_Status.bFirstOpened = false;
	}
	
	public void FinishedPlayMoveAnimation()
	{
		if (playBtn != null)
		{
			playBtn.enabled = true;
			playBtn.animationCurve = orgPlayBtnCurve;
			playBtn.from = playBtn.transform.localPosition;
			// The bob is based on where the button stopped. A y of 100 loops between 100 and 115.
			playBtn.to = playBtn.transform.localPosition + new Vector3(0, 15.0f, 0);
			
			playBtn.style = UITweener.Style.Loop;
			playBtn.PlayForward();
		}
	}
	
	void OnDestroy()
	{
		instance = null;
	}

	// Update is called once per frame
	void Update () {
		
	}
	
	public void ShowButtons()
	{
	}

	public void HideButtons ()
	{
		nStatus = 2;
		lb_qm.gameObject.SetActive(false);
		
		for( int i=0; i<otherBtns.Length; i++ )
		{
			if (otherBtns[i] != null)
			{
				TweenPosition tweenPos = otherBtns[i].GetComponent<TweenPosition>();
				if (tweenPos != null)
				{
					tweenPos.enabled = true;
					tweenPos.duration = 0.5f;
					tweenPos.delay = 0.0f;
					tweenPos.PlayReverse();
				}
			}
		}
		
		playBtn.animationCurve = otherBtns[5].GetComponent<TweenPosition>().animationCurve;
		playBtn.delay = 0.0f;
		playBtn.from = playBtn.transform.localPosition;
		playBtn.to = playBtn.transform.localPosition + new Vector3(0, -1500f, 0);
		
		playBtn.style = UITweener.Style.Once;
				
		playBtn.duration = 2.5f;
		playBtn.PlayForward();
		
		iTween.MoveTo(AllObjects, orgPosObjects + new Vector3(0, -30.0f, 0), 2.0f);
		
		// The character only sinks with the rest of the objects while it is idle.
		if (currentCharacter.IsIdle())
		{
			iTween.MoveTo(currentCharacter.gameObject, currentCharacter.gameObject.transform.position + new Vector3(0, -30.0f, 0), 2.0f);
		}
		
		lblExpert.from = lblExpert.gameObject.transform.localPosition;
		lblExpert.to = lblExpert.from + new Vector3(500.0f, 0, 0);
		lblExpert.ResetToBeginning();
		lblExpert.delay = 0.0f;
		lblExpert.PlayForward();
		
		TweenPosition tp = lblStick.GetComponent<TweenPosition>();
		if (tp != null)
		{
			tp.from = lblStick.gameObject.transform.localPosition;
			tp.to = tp.from + new Vector3(-500.0f, 0, 0);
			
			tp.delay = 0.0f;
			tp.ResetToBeginning();
			tp.enabled = true;
			tp.PlayForward();

			// A straight (0,0) to (1,1) curve replaces whatever curve the label had before.
			tp.animationCurve = new AnimationCurve(new Keyframe(0.0f, 0.0f), new Keyframe(1.0f, 1.0f));
			
		}
	}
	
	void StartAnimationStickLabel()
	{
		if (GAME_Status.bFirstOpened)
		{
			lblStick.GetComponent<TweenPosition>().delay = fStartDelayTime;
			lblStick.GetComponent<TweenPosition>().ResetToBeginning();
			lblStick.GetComponent<TweenPosition>().PlayForward();
			
			lblExpert.delay = fStartDelayTime;
			// With fStartDelayTime at 1.0, the rotation starts 1.7 s after Start, or 0.7 s after
			// Start when this is not the first open.
			Invoke("StartStickLabelRotation", 0.7f + fStartDelayTime);
		}
		else
		{
			Invoke("StartStickLabelRotation", 0.7f);
		}
	}
	
	public void StartStickLabelRotation()
	{
		lblStick.GetComponent<TweenRotation>().enabled = true;
		Invoke("StartSticktLabelScale", 0.7f);
	}
	
	void StartSticktLabelScale()
	{
		lblStick.GetComponent<TweenScale>().enabled = true;
	}
}
