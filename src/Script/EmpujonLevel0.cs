/*
 * Gives the body one push to the right of empujon when the scene starts.
 */
using UnityEngine;

public class EmpujonLevel0 : MonoBehaviour
{
    public float empujon;
    
    void Start()
    {
        rigidbody2D.AddForce(Vector2.right*empujon);
    }
}
