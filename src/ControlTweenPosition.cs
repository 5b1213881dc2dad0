using UnityEngine;

/// <summary>
/// Slides its object on or off the screen with the TweenPosition beside it. Where the object first
/// stands is where it is shown; until then it waits fDistance below, off screen.
/// </summary>
public class ControlTweenPosition : MonoBehaviour {

	/// <summary>
	/// How far from its place the object is off screen.
	/// </summary>
	public float fDistance = 1200f;

	Vector3 posShown;
	TweenPosition tweenPos;
	bool bInit = false;

	/// <summary>
	/// The tween stays off until StartAnimation, so it doesn't move the object at the scene's start.
	/// </summary>
	void Awake(){
		tweenPos = GetComponent<TweenPosition>();
		if( tweenPos != null )
			tweenPos.enabled = false;
	}

	void Start(){
		Init();
	}

	/// <summary>
	/// Also run from StartAnimation, which may come before Start.
	/// </summary>
	void Init(){
		if( bInit )
			return;
		bInit = true;
		tweenPos = GetComponent<TweenPosition>();
		tweenPos.enabled = false;
		posShown = transform.localPosition;
		transform.localPosition = posShown + new Vector3( 0f, -fDistance, 0f );
	}

	/// <summary>
	/// The object moves the way the type names: bShow brings it from off screen on the side it names
	/// first (DOWNTOUP from below, UPTODOWN from above, LEFTTORIGHT from the left, RANDOM_LEFTRIGHT
	/// from either side) to its place; otherwise it leaves its place for the side it names last.
	/// </summary>
	public void StartAnimation( MoveAnimationType type, bool bShow = true, float delay = 0f ){
		Init();

		Vector3 dir;
		switch( type ){
		case MoveAnimationType.UPTODOWN:
			dir = new Vector3( 0f, -1f, 0f );
			break;
		case MoveAnimationType.LEFTTORIGHT:
			dir = new Vector3( 1f, 0f, 0f );
			break;
		case MoveAnimationType.RANDOM_LEFTRIGHT:
			dir = new Vector3( Random.Range( 0f, 1f ) < 0.5f ? 1f : -1f, 0f, 0f );
			break;
		default:
			dir = new Vector3( 0f, 1f, 0f );
			break;
		}

		if( bShow ){
			tweenPos.from = posShown - dir * fDistance;
			tweenPos.to = posShown;
		}
		else{
			tweenPos.from = transform.localPosition;
			tweenPos.to = posShown + dir * fDistance;
		}
		// A slide plays once, even on a tween that was set to bounce.
		tweenPos.style = UITweener.Style.Once;
		tweenPos.delay = delay;
		tweenPos.enabled = true;
		tweenPos.ResetToBeginning();
		tweenPos.PlayForward();
	}
}
