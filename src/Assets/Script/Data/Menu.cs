using UnityEngine;

public class Menu : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            // The next scene is a splash screen that then loads the one after it. From index 0,
            // the splash is 1 and the level is 2.
            SplashScreen.nextLevel = Application.loadedLevel + 2;
            Application.LoadLevel(Application.loadedLevel+1);
        }
    }
}
