using UnityEngine;

/// <summary>
/// One ground. Its position is its top right corner and its width is its localScale.x, so it spans
/// from x - width to x. It carries a BoxCollider2D and a child "forwardCollider" on its front face.
/// </summary>
public class Grounds : MonoBehaviour {

	/// <summary>
	/// Stick length, in shown units, that a training ground asks for; 0 shows no target.
	/// </summary>
	public float fTargetH = 0.0f;

	/// <summary>
	/// A moving ground goes between the heights fMinY and fMaxY (world y of its top), taking
	/// fTimeMoving seconds for one way.
	/// </summary>
	public float fMaxY;
	public float fMinY;
	public float fTimeMoving;

	/// <summary>
	/// SetMovingBlock picks each bound up to this far from the present height, and a time for one
	/// way between fMinMovingTime and fMaxMovingTime.
	/// </summary>
	public float fMovingRange = 4.0f;
	public float fMinMovingTime = 1.0f;
	public float fMaxMovingTime = 2.5f;

	int nIndex = -1;
	int nAbsIndex = -1;
	bool bImpGround = false;
	bool bFruit = false;
	bool bMovable = false;
	bool bMoving = false;
	bool bMovingUp = true;
	bool bCharacterStay = false;

	GameObject characterObj;
	GameObject mainBridgeObj;

	/// <summary>
	/// A moving ground goes up and down at a steady speed, turning at its bounds, and takes the
	/// character and the growing stick along.
	/// </summary>
	void Update () {
		if (!bMoving || fTimeMoving <= 0.0f) return;

		float fSpeed = (fMaxY - fMinY) / fTimeMoving;
		float fOldY = transform.position.y;
		float fNewY = bMovingUp ? fOldY + fSpeed * Time.deltaTime : fOldY - fSpeed * Time.deltaTime;
		if (fNewY >= fMaxY)
		{
			fNewY = fMaxY;
			bMovingUp = false;
		}
		else if (fNewY <= fMinY)
		{
			fNewY = fMinY;
			bMovingUp = true;
		}

		Vector3 diff = new Vector3(0.0f, fNewY - fOldY, 0.0f);
		transform.position = transform.position + diff;
		if (characterObj != null) characterObj.transform.position = characterObj.transform.position + diff;
		if (mainBridgeObj != null) mainBridgeObj.transform.position = mainBridgeObj.transform.position + diff;
	}

	/// <summary>
	/// The character landing here tells the manager which slot it fell on. Only standing counts: a
	/// touch of the side face while it falls past is no landing.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll) {
		bCharacterStay = false;
		OnCollisionStay2D(coll);
	}

	void OnCollisionStay2D(Collision2D coll) {
		if (coll.gameObject.tag != Tagss.CHARACTER) return;
		bool bStand = IsStanding(coll.gameObject);
		if (bStand && !bCharacterStay && GameManger.manager != null && nIndex >= 0)
		{
			GameManger.manager.nFalledGround = nIndex;
		}
		bCharacterStay = bStand;
	}

	/// <summary>
	/// The character's box is over this ground and its feet are at the ground's top.
	/// </summary>
	bool IsStanding(GameObject character){
		BoxCollider2D box = character.GetComponent<BoxCollider2D>();
		float fLeft = character.transform.position.x + box.offset.x - box.size.x / 2.0f;
		float fFeet = character.transform.position.y + box.offset.y - box.size.y / 2.0f;
		return fLeft + box.size.x > transform.position.x - transform.localScale.x && fLeft < transform.position.x
			&& Mathf.Abs(fFeet - transform.position.y) < 0.1f;
	}

	void OnCollisionExit2D(Collision2D coll) {
		if (coll.gameObject.tag == Tagss.CHARACTER) bCharacterStay = false;
	}

	public bool CharacterStayNow(){
		return bCharacterStay;
	}

	public void SetIndex(int index){
		nIndex = index;
	}

	public int GetIndex(){
		return nIndex;
	}

	/// <summary>
	/// The place in the training course (0 for the start ground); -1 for any other ground.
	/// </summary>
	public void SetAbsIndex(int index){
		nAbsIndex = index;
	}

	public int GetAbsIndex(){
		return nAbsIndex;
	}

	public void SetImpGround(bool bImp){
		bImpGround = bImp;
	}

	public bool IsImpGround(){
		return bImpGround;
	}

	public void SetFruit(){
		bFruit = true;
	}

	public bool IsFruit(){
		return bFruit;
	}

	/// <summary>
	/// Makes this a moving ground around its present height, with a random range and speed.
	/// </summary>
	public void SetMovingBlock(){
		float fY = transform.position.y;
		SetMovingBlockForStart(fY + Random.Range(1.0f, fMovingRange), fY - Random.Range(1.0f, fMovingRange), Random.Range(fMinMovingTime, fMaxMovingTime));
	}

	/// <summary>
	/// Makes this a moving ground with bounds and time already known, as a saved run keeps them.
	/// </summary>
	public void SetMovingBlockForStart(float fMax, float fMin, float fTime){
		fMaxY = fMax;
		fMinY = fMin;
		fTimeMoving = fTime;
		bMovable = true;
	}

	public bool IsMovable(){
		return bMovable;
	}

	/// <summary>
	/// Starts moving if this is a moving ground; a still ground ignores it.
	/// </summary>
	public void StartMoving(){
		if (bMovable) bMoving = true;
	}

	public void StartMovingForContinue(){
		StartMoving();
	}

	public void EndMoving(){
		bMoving = false;
	}

	public void SetCharacterObj(GameObject obj){
		characterObj = obj;
	}

	public void SetMainBridgeObj(GameObject obj){
		mainBridgeObj = obj;
	}

	/// <summary>
	/// The released stick is no longer carried.
	/// </summary>
	public void RemoveBridgeObjects(){
		mainBridgeObj = null;
	}

	public void SetTrigger(bool bTrigger){
		GetComponent<BoxCollider2D>().isTrigger = bTrigger;
	}
}
