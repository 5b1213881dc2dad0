/*
 * Moves the UI camera between sign-in, sign-up and account panels with a position tween, then
 * focuses the matching input when the tween ends. Awake publishes the static instance that the
 * sign-in and sign-up buttons call MoveStart on. Start calls MoveStart(false), so a user without a
 * name first lands on sign-up. MoveStart stores bGoSignIn before scheduling RaiseKeyboard, which
 * reads it to pick the field.
 */
using UnityEngine;

public class SignInManager : MonoBehaviour {

	public UIInput signinUsername;
	public UIInput signupUsername;
	
	public UIInput changePassword;

	public static SignInManager	instance;

	public GameObject probarObj;

	bool bGoSignIn;

	public Camera uiCamera;

	void Awake()
	{
		instance = this;

	    uiCamera.orthographicSize = 0.67f;
		if (GAME_UserInfos.Username == GAME_UserInfos.noneName)
		{
			uiCamera.transform.localPosition = new Vector3(0.0f, -1850.0f, 0.0f);
		}
		else
		{
			uiCamera.transform.localPosition = new Vector3(0.0f, -1850.0f, 0.0f);
		}

		probarObj.SetActive(true);
	}
	
	void RaiseKeyboard()
	{
		// A signed-in user gets the password field; otherwise the flag set by MoveStart chooses
		// sign-in or sign-up.
		if (GAME_UserInfos.Username != GAME_UserInfos.noneName)
		{
			changePassword.isSelected = true;
		}
		else
		{
			if (bGoSignIn)
			{
				signinUsername.isSelected = true;
			}
			else
			{
				signupUsername.isSelected = true;
			}
		}
	}

	public void GoSignIn()
	{

	}



	// Use this for initialization
	void Start () {

		MoveStart(false);
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void MoveStart(bool signIn)
	{
		TweenPosition tw = uiCamera.GetComponent<TweenPosition>();
		if (tw != null)
		{
			tw.from = uiCamera.transform.localPosition;
			if (GAME_UserInfos.Username == GAME_UserInfos.noneName)
			{
				if (signIn == false)
				{						
					tw.to = new Vector3 (0.0f, -1000.0f);
				}
				else
				{
					tw.to = new Vector3 (0.0f, 900.0f);
				}
			}
			else
			{
				// A signed-in user always tweens from -1850 to -2730, whatever signIn says.
				tw.from = new Vector3(0.0f, -1850.0f, 0.0f);
				tw.to = new Vector3(0.0f, -2730.0f);
			}
			tw.ResetToBeginning();
			tw.PlayForward();
		}

		bGoSignIn = signIn;
		// The delay equals the tween duration so focus comes after the camera stops; without a
		// tween it is zero.
		Invoke("RaiseKeyboard", tw != null ? tw.duration : 0.0f);
	}
}
