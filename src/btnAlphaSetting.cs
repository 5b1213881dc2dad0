/*
 * Keeps a UISprite's alpha in alphaValue. Start sets it to zero, SetAlpha or IncreaseAlpha change
 * it, and Update copies it to the sprite and logs it every frame.
 */
using UnityEngine;

public class btnAlphaSetting : MonoBehaviour {
	
	private float alphaValue;

	// Use this for initialization
	void Start () {
		alphaValue = 0.0f;
		GetComponent<UISprite>().alpha = alphaValue;
		GetComponent<UISprite>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<UISprite>().alpha = alphaValue;
		Debug.Log("button : " + alphaValue.ToString());
	}

	public void SetAlpha(float alpha)
	{
		alphaValue = alpha;
	}
	
	public float IncreaseAlpha(float plusValue)
	{
		// Not clamped. 0.8 plus 0.5 returns 1.3.
		alphaValue = alphaValue+plusValue;
		return alphaValue;
	}
	
	public float GetAlphaValue()
	{
		return alphaValue;
	}	
}
