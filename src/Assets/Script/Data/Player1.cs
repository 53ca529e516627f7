/*
 * Sits on a Player. When "ramona" enters while this body is grounded, she is bounced upward.
 * Touching "mostro1_del_mal" knocks this body back left and up.
 */
using UnityEngine;

public class Player1 : MonoBehaviour {

	public float bounce;
	public Player player1;
	public Player player2;
    public bool invulnerable;
	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.name == "ramona" && !GetComponent<Player>().onAir)
		{
			col.rigidbody2D.velocity = Vector2.zero;
			col.rigidbody2D.AddForce(Vector2.up * bounce);
			player1.aplastar();
			player2.playerAnim.SetTrigger("jump");
		}
		
		if(col.gameObject.name=="mostro1_del_mal")
		{
			rigidbody2D.velocity = Vector2.zero;
			rigidbody2D.AddForce(-Vector2.right*1000 + Vector2.up * 600);
		}
	}
}
