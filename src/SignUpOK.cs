/*
 * Holds username, password, retype and one more input for sign-up.
 */
using UnityEngine;

public class SignUpOK : MonoBehaviour {
	
	public UIInput	usernameInput;
	public UIInput	passwordInput;
	public UIInput	retypeInput;
	public UIInput	paypalInput;
}
