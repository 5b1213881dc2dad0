using UnityEngine;

public class NeedMoveFreeBtn : MonoBehaviour 
{
    public TweenPosition btnContinue;

	/// <summary>
	/// Guards both methods so the saved settings are never overwritten by values that were already
	/// changed.
	/// </summary>
	bool bStartAnimation = false;

	Vector3 orgPos;

	Vector3 orgSPos;
	Vector3 orgEPos;
	float orgDuration;
	float orgDelay;
	UITweener.Style orgStyle;
	AnimationCurve orgCurve;

	public static NeedMoveFreeBtn instance = null;
	void Awake()
	{
		instance = this;
	}

    void OnDestroy()
    {
        instance = null;
    }

	void Start () 
	{
		TweenPosition posTween = this.GetComponent<TweenPosition>();
		orgCurve = posTween.animationCurve;

		posTween.animationCurve = btnContinue.animationCurve;
	}
	
	void Update () 
	{
	
	}

	public void StartAnimation()
	{
		if(bStartAnimation)		return;
		bStartAnimation = true;

		TweenPosition posTween = this.GetComponent<TweenPosition>();
		posTween.enabled = true;
		
		orgSPos = posTween.from;
		orgEPos = posTween.to;
		orgPos = gameObject.transform.localPosition;
		
		orgStyle = posTween.style;
		orgDelay = posTween.delay;
		orgDuration = posTween.duration;

		posTween.ResetToBeginning();

		posTween.from = new Vector3(orgPos.x, orgPos.y, orgPos.z);
		// Example: an object at y 100 loops from 100 to 112 every 0.5 seconds.
		posTween.to = new Vector3(orgPos.x, orgPos.y + 12, orgPos.z);
		posTween.style = UITweener.Style.Loop;
		posTween.delay = 0;
		posTween.duration = 0.5f;
		posTween.animationCurve = orgCurve;

		// Starting the bob also resets notEnoughCherry to 0.
		GAME_Status.notEnoughCherry = 0;

		posTween.PlayForward();
	}

	public void StopAnimation()
	{
		if(bStartAnimation == false)	return;
		bStartAnimation = false;

		TweenPosition posTween = this.GetComponent<TweenPosition>();
		// The position is restored explicitly because the loop can stop partway.
		this.gameObject.transform.localPosition = orgPos;
		
		posTween.from = orgSPos;
		posTween.to = orgEPos;
		posTween.style = orgStyle;
		posTween.delay = orgDelay;
		posTween.duration = orgDuration;
		posTween.animationCurve = btnContinue.animationCurve;
		posTween.enabled = false;
	}
    
	void OnClick()
	{
		StopAnimation();
	}
}
