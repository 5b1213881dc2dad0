/*
 * Holds username and password input references for a sign-in form.
 */
using UnityEngine;

public class SignInOK : MonoBehaviour {

	public UIInput	usernameInput;
	public UIInput	passwordInput;
}
