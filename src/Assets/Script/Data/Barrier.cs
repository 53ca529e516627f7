/*
 * Barrier that slides along its own up axis by its sprite's world height when activated, and back
 * when activated again. Activate sets anim_dir, and Update moves time toward duration or zero
 * while interpolating the position between original_pos and the raised point. Reaching the top
 * parks it in blacked, and reaching the bottom parks it in waiting.
 */
using UnityEngine;

public class Barrier : Activable
{
    public enum State {waiting,activated,blacked}
    public State state;
    public float moved;
    public Vector2 move = new Vector2(1,1);
    public float height;
    public Vector3 original_pos;
    public float duration;
    public float time;
    public float anim_dir;

	// Use this for initialization
	void Start () 
    {
        // Uses the scaled sprite height, so the barrier moves exactly its own length.
        height = transform.localScale.y * GetComponent<SpriteRenderer>().sprite.bounds.size.y;

        original_pos = transform.position;
        anim_dir = 1f;
	}
	
	// Update is called once per frame
	void Update () 
    {
	    switch (state)
        {
        	case State.waiting:
                break;
            
            case State.activated:
                Vector3 final_pos = original_pos + transform.up * height;
                transform.position = Vector3.Lerp(original_pos, final_pos, time/duration);
                time += Time.deltaTime * anim_dir;

                // With duration 2 it is halfway after 1 s. Reversing midway keeps time, so the
                // barrier returns from where it is.
                if (time >= duration)
                {
                    state = State.blacked;
                    time = duration;
                }
                else if (time <= 0)
                {
                    state = State.waiting;
                    time=0f;
                }

                break;

            case State.blacked:
                break;
        
        }

	}

    public override void Activate()
    {
        // A waiting or retracting barrier is raised; a raised or rising one is sent back down.
        if (state == State.waiting || anim_dir < 0)
        {
            print("Me activaron y soy una barrera");
            state = State.activated;
            anim_dir = 1;
        }
        else
        {
            print("Me desactivaron y soy una barrera");
            state = State.activated;
            anim_dir = -1;
        }

    }

}
