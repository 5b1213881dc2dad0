// Stand-in for NGUI's UIToggle: a check box or tab, and whether it starts checked.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool startsActive;
}
