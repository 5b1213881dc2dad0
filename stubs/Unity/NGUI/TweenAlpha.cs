// Stand-in for NGUI's TweenAlpha: fades the alpha of the widget (label or sprite) or SpriteRenderer on the same object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) widget.alpha = Mathf.Lerp(from, to, factor);
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		if (sprite != null) sprite.color.a = Mathf.Lerp(from, to, factor);
	}
}
