// Stand-in for NGUI's UIInput: the text typed into the field and whether it has the focus.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public string value = "";
	public bool isSelected;
}
