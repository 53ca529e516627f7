/*
 * Holds the win and lose transitions. Winning waits level_transition seconds, stores the next
 * build index and loads one of two splash scenes at random. Loosing reloads the current scene
 * after one second. Both are coroutines that callers start with StartCoroutine.
 */
using UnityEngine;
using System.Collections;

public class Main : MonoBehaviour
{
    public enum State {waiting,winning,loosing}
    public State state;
    public UnityEngine.UI.Text win_text;
    public UnityEngine.UI.Text loose_text;

    // Use this for initialization
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {
        switch(state)
        {
        	case State.winning:
                Winning();
                break;
        }
    }

    public void Win()
    {
        if(state == State.waiting)
        {
            Debug.Log("ganaste");
            
        }
    }

    public void Loose()
    {
        if(state == State.waiting)
        {
            Debug.Log("perdiste");
            
        }
    }

    public float level_transition = 0.5f;

    public IEnumerator Winning()
    {
        yield return new WaitForSeconds(level_transition);
        // SplashScreen reads this static to know which scene to load after the splash.
        SplashScreen.nextLevel = Application.loadedLevel +1;

        if (Random.Range(0f, 1f) > 0.5)
        {
            Application.LoadLevel("SplashScreen");
        }
        else
        {
            Application.LoadLevel("SplashScreen2");
        }
    }

    public IEnumerator Loosing()
    {
        yield return new WaitForSeconds(1.0f);
        Application.LoadLevel(Application.loadedLevel);
    }
}
