/*
 * Movement for both player characters, chosen by object name: "migue" uses the Up arrow and the
 * Horizontal axis, and any other name uses W and Horizontal_2. Update latches the jump key, and
 * FixedUpdate checks the ground by raycast, applies horizontal force, turns the sprite, jumps and
 * feeds the animator. Player2 and Player1 call patear and aplastar. Touching a collider on the
 * "harm" layer starts Main.Loosing.
 */
using UnityEngine;
using System.Collections;

public class Player : MonoBehaviour
{
	public float speed;
    public float vspeed;
    public float jumpDistance;
    public bool onAir;
    public Animator playerAnim;
    public bool kicked;
    bool saltar;

    /// <summary>
    /// GetKeyDown holds for only one frame, which FixedUpdate may miss, so the press is kept in
    /// saltar until the next physics step clears it.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(name == "migue" ? KeyCode.UpArrow : KeyCode.W))
            saltar = true;
    }

    void FixedUpdate()
    {
        // The body counts as grounded on a hit within jumpDistance below, on either a Floor-tagged
        // collider or the "ramona" object, which lets one character stand on the other.
        RaycastHit2D floor = Physics2D.Raycast(transform.position, -Vector2.up, jumpDistance);

        if (floor.collider != null)
            if (floor.collider.tag == "Floor" || floor.collider.name=="ramona") 
            {
                onAir = false;
            }
            else
            {
                onAir = true;
            }
        else
            onAir = true;

        if (name == "migue")
        {
            // While kicked, steering is blocked so the kick's force is not cancelled; jumping or
            // pushing sideways ends it.
            if (saltar || Input.GetAxisRaw("Horizontal") != 0 )
                kicked = false;
            if (!kicked)
            {
                rigidbody2D.AddForce(Vector3.right * Input.GetAxisRaw("Horizontal") * speed);

                // Stops sliding when grounded with no input; in the air, momentum is kept.
                if (Input.GetAxisRaw("Horizontal") == 0 && !onAir)
                    rigidbody2D.velocity = new Vector2(0, rigidbody2D.velocity.y);

                if (Input.GetAxis("Horizontal") < 0)
                    transform.rotation = Quaternion.AngleAxis(0, new Vector3(0, 1, 0));
                else if (Input.GetAxis("Horizontal") > 0)
                    transform.rotation = Quaternion.AngleAxis(180, new Vector3(0, 1, 0));

                if (saltar && !onAir)
                {
                    // Zeroing velocity first gives every jump the same height, whatever the fall
                    // speed.
                    rigidbody2D.velocity = Vector2.zero;
                    rigidbody2D.AddForce(Vector2.up * vspeed);
                    playerAnim.SetTrigger("jump");
                }
            }

            playerAnim.SetFloat("velocity", Mathf.Abs(rigidbody2D.velocity.x));
            playerAnim.SetBool("inair",onAir);
        }
        else
        {
                rigidbody2D.AddForce(Vector3.right * Input.GetAxisRaw("Horizontal_2") * speed);

                if (Input.GetAxisRaw("Horizontal_2") == 0 && !onAir)
                    rigidbody2D.velocity = new Vector2(0, rigidbody2D.velocity.y);

                if (Input.GetAxis("Horizontal_2") < 0)
                    transform.rotation = Quaternion.AngleAxis(0, new Vector3(0, 1, 0));
                else if (Input.GetAxis("Horizontal_2") > 0)
                    transform.rotation = Quaternion.AngleAxis(180, new Vector3(0, 1, 0));

                if (saltar && !onAir)
                {
                    rigidbody2D.velocity = Vector2.zero;
                    rigidbody2D.AddForce(Vector2.up * vspeed);
                    playerAnim.SetTrigger("jump");
                }

            playerAnim.SetFloat("velocity", Mathf.Abs(rigidbody2D.velocity.x));
            playerAnim.SetBool("inair",onAir);

        }
        saltar = false;
    }
    public void patear()
    {
        if (name == "migue")
        {
            kicked = true;
            StartCoroutine(AfterHit());
        }
        playerAnim.SetTrigger("patear");
    }
    /// <summary>
    /// Only waits two seconds; kicked is cleared by input, not here.
    /// </summary>
    public IEnumerator AfterHit()
    {
        yield return new WaitForSeconds(2.0f);
    }
    public void aplastar()
    {
        if (name == "migue")
        {
            playerAnim.SetTrigger("aplastar");
        }
    }

    
    void OnTriggerEnter2D(Collider2D col)
    {
        if (LayerMask.LayerToName(col.gameObject.layer)=="harm")
        {
            StartCoroutine(GameObject.Find("Main").GetComponent<Main>().Loosing());
            Debug.Log("mori :( )"+col.gameObject.name);
        }

    }
}
