/*
 * Bounces "migue" with bounce1 and "ramona" with bounce2 along the trampoline's up axis and plays
 * the jump animations. unsetBool clears the animator flag afterward.
 */
using UnityEngine;

public class Trampolin : MonoBehaviour
{
	public float bounce1;
	public float bounce2;
	public Player player1;
	public Player player2;

	public Animator animator;

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.name == "ramona")
		{
			// Vertical speed is zeroed first so the bounce does not depend on landing speed.
			col.rigidbody2D.velocity = new Vector2(col.rigidbody2D.velocity.x,0);
			col.rigidbody2D.AddForce(transform.up * bounce2);
			player2.playerAnim.SetTrigger("jump");
			animator.SetBool("jump",true);
		}
		if (col.name == "migue")
		{
			col.rigidbody2D.velocity = new Vector2(col.rigidbody2D.velocity.x,0);
			col.rigidbody2D.AddForce(transform.up * bounce1);
			player1.playerAnim.SetTrigger("jump");
			animator.SetBool("jump",true);
		}
	}

	public void unsetBool()
	{
		animator.SetBool("jump",false);
	}

}
