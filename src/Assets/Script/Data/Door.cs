/*
 * Exit that tracks whether the objects named "ramona" and "migue" are inside its trigger, and
 * starts Main.Winning on every frame both are.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public bool ramona;
    public bool migue;
    public Main main;
    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        if(ramona && migue)
        {
            print("winnnnn");
            StartCoroutine(main.Winning());
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // The flags follow enter and exit by name, so both objects must be inside at once.
        if (other.name == "ramona")
        {
            ramona = true;
        }
        else if (other.name == "migue")
        {
            migue = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.name == "ramona")
        {
            ramona = false;
        }
        else if (other.name == "migue")
        {
            migue = false;
        }
    }
}
