using UnityEngine;

public class stal : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Removed on its first collision with anything, floor or players alike.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        Destroy(gameObject);
    }
}
