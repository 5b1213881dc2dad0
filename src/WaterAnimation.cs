using UnityEngine;

/// <summary>
/// The water under the grounds. While the camera moves, its waves roll left: the object slides
/// left from its place and jumps back every fWaveLength, so it seems to flow past.
/// </summary>
public class WaterAnimation : MonoBehaviour {

	public float fWaveSpeed = 3.0f;
	public float fWaveLength = 4.0f;

	bool bAnimation = false;
	float fOffset = 0.0f;
	Vector3 orgLocalPos;

	void Awake () {
		orgLocalPos = transform.localPosition;
	}
	
	void Update () {
		if (!bAnimation) return;
		fOffset += fWaveSpeed * Time.deltaTime;
		if (fOffset >= fWaveLength) fOffset -= fWaveLength;
		transform.localPosition = new Vector3(orgLocalPos.x - fOffset, orgLocalPos.y, orgLocalPos.z);
	}

	/// <summary>
	/// Called every frame while the camera moves; a running animation just goes on.
	/// </summary>
	public void StartAnimation(){
		bAnimation = true;
	}

	public void EndAnimation(){
		bAnimation = false;
	}
}
