/*
 * Four click kinds: opening or acting on Facebook and Twitter.
 */
using UnityEngine;

public enum ClickType
{
	OPENFACEBOOK,
	OPENTWITTER,
	FACEBOOK,
	TWITTER
}
