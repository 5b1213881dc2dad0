using UnityEngine;

/// <summary>
/// The player's character (not Unity's class of that name): its actions for the animation, a hop
/// under gravity, and the cherry sound. It carries a Rigidbody2D and a BoxCollider2D tagged
/// CHARACTER, and a trigger child tagged CHARACTERFORCHERRY that collects cherries. The walk itself
/// is done by GameManger and FirstHelpMan, which move its transform.
/// </summary>
public class CharacterController : MonoBehaviour {

	enum CharacterAction {IDLE, WALK, KICK, JUMP}

	/// <summary>
	/// Upward speed of a hop.
	/// </summary>
	public float fJumpSpeed = 5.0f;
	public AudioClip eatCherrySound;

	CharacterAction nAction = CharacterAction.IDLE;

	/// <summary>
	/// Set by a hop off a walk along the stick: the next walk is on the ground landed on, where the
	/// body keeps its feet on the ground.
	/// </summary>
	bool bWalkOnGround = false;

	/// <summary>
	/// Standing still: the body is under gravity again.
	/// </summary>
	public void IdleAction(){
		nAction = CharacterAction.IDLE;
		bWalkOnGround = false;
		SetKinematic(false);
	}

	/// <summary>
	/// The callers move the transform along the ground and the stick, with the pivot on the stick's
	/// line, so the body leaves gravity while it walks; on the ground just landed on it keeps it.
	/// </summary>
	public void WalkAction(){
		nAction = CharacterAction.WALK;
		SetKinematic(!bWalkOnGround);
	}

	/// <summary>
	/// Kicks the released stick over.
	/// </summary>
	public void KickAction(){
		nAction = CharacterAction.KICK;
		bWalkOnGround = false;
	}

	/// <summary>
	/// A hop straight up; gravity brings it down and the landing makes it idle again. A hop already
	/// under way is not started again.
	/// </summary>
	public void JumpAction(){
		if (nAction == CharacterAction.JUMP) return;
		Rigidbody2D body = GetComponent<Rigidbody2D>();
		bWalkOnGround = nAction == CharacterAction.WALK && body != null && body.isKinematic;
		nAction = CharacterAction.JUMP;
		if (body != null)
		{
			body.isKinematic = false;
			body.velocity = new Vector2(0.0f, fJumpSpeed);
		}
	}

	public bool IsIdle(){
		return nAction == CharacterAction.IDLE;
	}

	public void PlayEatCherrySound(){
		if (audio != null && eatCherrySound != null)
		{
			audio.clip = eatCherrySound;
			audio.Play();
		}
	}

	/// <summary>
	/// A hop ends when the character comes down on something solid.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll) {
		if (nAction != CharacterAction.JUMP) return;
		Rigidbody2D body = GetComponent<Rigidbody2D>();
		if (body == null || body.velocity.y <= 0.0f)
		{
			nAction = CharacterAction.IDLE;
		}
	}

	void SetKinematic(bool bKinematic){
		Rigidbody2D body = GetComponent<Rigidbody2D>();
		if (body == null) return;
		body.isKinematic = bKinematic;
		body.velocity = Vector2.zero;
	}
}
