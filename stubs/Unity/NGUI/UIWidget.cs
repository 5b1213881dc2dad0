// Stand-in for NGUI's UIWidget: the colour, alpha and height that labels and sprites share. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int height = 100;

	/// <summary>The alpha is the colour's alpha.</summary>
	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}
