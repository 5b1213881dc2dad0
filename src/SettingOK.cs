/*
 * Holds password, retype and other input fields plus a username label for settings.
 */
using UnityEngine;

public class SettingOK : MonoBehaviour {

	public UIInput	curPasswordInput;
	public UIInput	newPasswordInput;
	public UIInput	retypeInput;
	public UIInput	paypalInput;
	public UILabel	username;

	public static SettingOK instance;
}
