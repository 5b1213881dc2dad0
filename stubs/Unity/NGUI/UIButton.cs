// Stand-in for NGUI's UIButton: the click handlers a scene wires; the host fires them only while isEnabled.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	private bool mIsEnabled = true;

	/// <summary>False greys the button out: it takes no clicks. A disabled component is not enabled either.</summary>
	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set { mIsEnabled = value; }
	}
}
