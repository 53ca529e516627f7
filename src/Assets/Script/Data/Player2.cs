/*
 * Space plays player2's kick. If a ray of length distance along the facing direction hits "migue",
 * it is launched forward and up and marked kicked.
 */
using UnityEngine;

public class Player2 : MonoBehaviour {

	public float kickspeed;
	public float parabola;
	public float distance;
	public Player player1;
	public Player player2;

	void Update()
	{
		RaycastHit2D front = Physics2D.Raycast(transform.position, -transform.right, distance);
		
		if (Input.GetKeyDown(KeyCode.Space))
		{
			player2.patear();
			if (front.collider != null)
			{
				if(front.collider.name == "migue")
				{
				front.collider.rigidbody2D.AddForce(-(Vector2)transform.right * kickspeed + Vector2.up *parabola);
				player1.patear();
				}
			}
		}
	}
}
