using UnityEngine;

/// <summary>
/// Base for anything a Button or Palanca can trigger. Subclasses override Activate.
/// </summary>
public class Activable : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }

    public virtual void Activate()
    {
        print("Me activaron y soy un generico");    
    }


}
