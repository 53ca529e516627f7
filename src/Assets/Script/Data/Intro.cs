/*
 * Loads the scene that follows the current one in build order.
 */
using UnityEngine;

public class Intro : MonoBehaviour
{
    public void nextLevel()
    {
        Application.LoadLevel(Application.loadedLevel+1);
    }
}
