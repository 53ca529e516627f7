/*
 * Behaviour with empty Start and Update that adds no logic.
 */
using UnityEngine;

public class Estalactita : MonoBehaviour
{
    void Start()
    {
        
    }
    
    
    void Update()
    {
        
    }
}
