using UnityEngine;

public class Player2 : MonoBehaviour {

	public float kickspeed;
	public float parabola;
	public float distance;
	public Player player1;
	public Player player2;

	void Update()
	{
		RaycastHit2D floor = Physics2D.Raycast(transform.position, -transform.right, distance);
		
		if (Input.GetKeyDown(KeyCode.Space))
		{
			player2.patear();
			if (floor.collider != null)
			{
				if(floor.collider.name == "migue")
				{
				floor.collider.rigidbody2D.AddForce(-(Vector2)transform.right * kickspeed + Vector2.up *parabola);
				player1.patear();
				}
			}
		}
	}
}
