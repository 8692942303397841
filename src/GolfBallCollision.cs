using UnityEngine;

/// <summary>
/// Sits on the ball beside GolfBallControler and hands it the engine's collision messages; in
/// flight it tells the controller each fixed step that the ball is in the air.
/// </summary>
public class GolfBallCollision : MonoBehaviour
{
	private GolfBallControler ballControler;
	private bool isOnGround;
	/// <summary>
	/// Cleared by the first contact of a flight, set again when the ball is not moving.
	/// </summary>
	private bool isFirstContact = true;

	void Awake()
	{
		ballControler = GetComponent<GolfBallControler>();
	}

	void FixedUpdate()
	{
		if (PlayState.getState() == PlayState.State.PLAY_MOVE)
		{
			if (!isOnGround)
			{
				ballControler.onBallFly(rigidbody.velocity.y > 0);
			}
		}
		else
		{
			isOnGround = false;
			isFirstContact = true;
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		isOnGround = true;
		if (isFirstContact)
		{
			isFirstContact = false;
			ballControler.onBallFirstCollisionEnter(collision.collider);
		}
		ballControler.onBallCollisionEnter(collision.collider);
	}

	void OnCollisionStay(Collision collision)
	{
		isOnGround = true;
		ballControler.onBallCollisionStay(collision.collider);
	}

	void OnCollisionExit(Collision collision)
	{
		isOnGround = false;
		ballControler.onBallCollisionExit();
	}
}
