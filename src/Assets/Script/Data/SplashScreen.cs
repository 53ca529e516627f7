/*
 * Plays the splash animation and loads SplashScreen.nextLevel after 3*time seconds, or earlier on
 * Enter. With time 2, the animation runs at half speed and the wait is 6 s.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour
{
    public static int nextLevel;
    public Animator anim;

    public float time = 1f;

    // Use this for initialization
    void Start()
    {
        anim.speed = 1 / time;
        Invoke("timeUp", 3 * time);
    }
    
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            Application.LoadLevel(nextLevel);
        }
    }

    void timeUp()
    {
        Application.LoadLevel(nextLevel);
    }
}
