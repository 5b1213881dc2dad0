using UnityEngine;

/// <summary>
/// A label's pop: AnimateAction makes it fPopScale larger at once and shrinks it back to its own
/// size over the given seconds. The score label pops on each change.
/// </summary>
public class ControlTween : MonoBehaviour {

	public float fPopScale = 0.4f;

	Vector3 orgScale;
	bool bAnimation = false;
	float fDuration;
	float fElapsed;

	void Awake () {
		orgScale = transform.localScale;
	}
	
	void Update () {
		if (!bAnimation) return;
		fElapsed += Time.deltaTime;
		if (fElapsed >= fDuration)
		{
			bAnimation = false;
			transform.localScale = orgScale;
			return;
		}
		float fRate = 1.0f + fPopScale * (1.0f - fElapsed / fDuration);
		transform.localScale = new Vector3(orgScale.x * fRate, orgScale.y * fRate, orgScale.z);
	}

	public void AnimateAction(float fSeconds){
		fDuration = fSeconds;
		fElapsed = 0.0f;
		bAnimation = true;
		transform.localScale = new Vector3(orgScale.x * (1.0f + fPopScale), orgScale.y * (1.0f + fPopScale), orgScale.z);
	}
}
