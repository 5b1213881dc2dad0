// Stand-in for NGUI's UIToggle: a check box or tab whose value starts as startsActive.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool startsActive;
	public bool value;

	void Start()
	{
		value = startsActive;
	}
}
