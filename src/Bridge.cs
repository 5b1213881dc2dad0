using UnityEngine;

/// <summary>
/// The stick. Its pivot is its foot, set on the main ground's top right corner. Its length is its
/// localScale.y, and its angle is counted in degrees clockwise from upright, so rotation z is minus
/// the angle. It carries a BoxCollider2D and the BRIDGE tag.
/// </summary>
public class Bridge : MonoBehaviour {

	/// <summary>
	/// Seconds a fall of 90 degrees takes. The turn grows with the square of the time, like a
	/// toppling pole, so a fall to 180 takes about 1.4 times as long.
	/// </summary>
	public float fFallTime = 0.3f;

	bool bFallAction = false;
	float fFromAngle;
	float fToAngle;
	float fFallElapsed;

	void Update () {
		if (!bFallAction) return;

		fFallElapsed += Time.deltaTime;
		float fRate = fFallElapsed / fFallTime;
		float fTurned = 90.0f * fRate * fRate;
		float fTotal = fToAngle - fFromAngle;
		if (fTotal < 0) fTotal = -fTotal;

		if (fTurned >= fTotal)
		{
			SetAngle(fToAngle);
			bFallAction = false;
			// The stick lies down: the round goes on with the walk. The tutorial polls
			// IsFallAction instead, as it has no manager.
			if (GameManger.manager != null)
			{
				GameManger.manager.SuccessMakeBridge();
			}
		}
		else
		{
			SetAngle(fToAngle > fFromAngle ? fFromAngle + fTurned : fFromAngle - fTurned);
		}
	}

	public float GetLength(){
		return transform.localScale.y;
	}

	public void SetLength(float fLength){
		transform.localScale = new Vector3(transform.localScale.x, fLength, transform.localScale.z);
	}

	/// <summary>
	/// Degrees clockwise from upright, read from the rotation about z. For example, rotation z -90
	/// gives 90.
	/// </summary>
	public float GetAngle(){
		float fAngle;
		Vector3 axis;
		transform.rotation.ToAngleAxis(out fAngle, out axis);
		if (axis.z > 0) fAngle = -fAngle;
		if (fAngle > 180.0f) fAngle -= 360.0f;
		if (fAngle <= -180.0f) fAngle += 360.0f;
		return fAngle;
	}

	public void SetAngle(float fAngle){
		transform.rotation = Quaternion.Euler(0.0f, 0.0f, -fAngle);
	}

	/// <summary>
	/// Turns the stick from its present angle to fAngle (degrees clockwise from upright).
	/// </summary>
	public void startFallAction(float fAngle){
		fFromAngle = GetAngle();
		fToAngle = fAngle;
		fFallElapsed = 0.0f;
		bFallAction = true;
	}

	public bool IsFallAction(){
		return bFallAction;
	}
}
