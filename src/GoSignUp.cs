using UnityEngine;

public class GoSignUp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Slides the sign-in camera to the sign-up form.
	/// </summary>
	void OnClick()
	{
		SignInManager.instance.MoveStart(false);
	}
}
