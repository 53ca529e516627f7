/*
 * Lever that calls target.Activate the first time a Player-tagged collider touches it, then stays
 * blacked so it never fires again. Any contact plays the push animation.
 */
using UnityEngine;

public class Palanca : MonoBehaviour
{
    public enum State {waiting,activated,blacked}
    public State state;
    public Activable target;


	// Use this for initialization
	void Start () 
    {
        state = State.waiting;
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (state == State.waiting && other.tag == "Player")
        {
            target.Activate();
            state = State.blacked;
        }

        GetComponent<Animator>().SetTrigger("push");
    }

}
