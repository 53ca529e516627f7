/*
 * Watches for the keys up, up, down, down, left, right, left, right, B, A, Enter. Completing the
 * sequence enables the Pacman animator and loads the next scene three seconds later.
 */
using UnityEngine;

public class KonamiCode : MonoBehaviour
{
    private int[] keycodes = new[] { 0, 0, 1, 1, 2, 3, 2, 3, 4, 5, 6 };
    private int pos = 0;
    public Animator Pacman;

    void Start()
    {
        Pacman.enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        int id = -1;

        if (Input.GetKeyDown(KeyCode.UpArrow))
            id = 0;
        else if (Input.GetKeyDown(KeyCode.DownArrow))
            id = 1;
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
            id = 2;
        else if (Input.GetKeyDown(KeyCode.RightArrow))
            id = 3;
        else if (Input.GetKeyDown(KeyCode.B))
            id = 4;
        else if (Input.GetKeyDown(KeyCode.A))
            id = 5;
        else if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
            id = 6;
        else if (Input.anyKeyDown)
            id = 7;

        // A wrong key resets to zero without being rechecked as a first key, so up, up, up fails.
        if (id == -1)
            id = -1;
        else if (keycodes[pos] == id)
        {
            CancelInvoke("CancelKonami");
            pos++;
        }
        else
            pos = 0;

        if (pos == keycodes.Length)
        {
            pos = 0;
            Pacman.enabled =true;
            Debug.Log("Es como Pacman");
            Invoke("NextLevel", 3f);
        }

        // This is queued every frame and cleared on each correct key, so a gap of more than a
        // second between correct keys resets progress.
        Invoke("CancelKonami", 1f);
    }

    void CancelKonami()
    {
        pos = 0;
    }

    void NextLevel()
    { 
        Application.LoadLevel(Application.loadedLevel + 1);
    }
}
