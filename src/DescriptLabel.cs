using UnityEngine;

/// <summary>
/// A group of hint labels (this object's UILabel and those of its children at any depth).
/// HideLabels fades them out and then deactivates the group; ShowLabels fades them in from clear.
/// </summary>
public class DescriptLabel : MonoBehaviour {

	public float fFadeTime = 0.5f;

	bool bFading = false;
	float fFromAlpha;
	float fToAlpha;
	float fElapsed;

	void Update () {
		if (!bFading) return;
		fElapsed += Time.deltaTime;
		float fRate = fElapsed / fFadeTime;
		if (fRate >= 1.0f)
		{
			fRate = 1.0f;
			bFading = false;
		}
		SetAlpha(transform, fFromAlpha + (fToAlpha - fFromAlpha) * fRate);
		if (!bFading && fToAlpha <= 0.0f)
		{
			gameObject.SetActive(false);
		}
	}

	public void HideLabels(){
		StartFade(1.0f, 0.0f);
	}

	public void ShowLabels(){
		SetAlpha(transform, 0.0f);
		StartFade(0.0f, 1.0f);
	}

	void StartFade(float fFrom, float fTo){
		fFromAlpha = fFrom;
		fToAlpha = fTo;
		fElapsed = 0.0f;
		bFading = true;
	}

	void SetAlpha(Transform tr, float fAlpha){
		UILabel label = tr.GetComponent<UILabel>();
		if (label != null) label.alpha = fAlpha;
		for (int i = 0; i < tr.childCount; i++)
		{
			SetAlpha(tr.GetChild(i), fAlpha);
		}
	}
}
