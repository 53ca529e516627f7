/*
 * Boss that loses a life point each time a kicked "migue" object enters its trigger. At zero it
 * plays its death animation, triggers the bridge object's death animation and starts Main's win
 * coroutine. It also tracks whether weak_detector overlaps it, spawns more stalactites as it takes
 * damage, and can fling player2 off a platform.
 */
using UnityEngine;

public class Mostro1 : MonoBehaviour
{
    public bool weak;
    public GameObject weak_detector;
    public Transform stal;
    public int lifepoints;
    public Player player2;
    public GameObject puente;
    void Start()
    {
        
    }
    
    
    void Update()
    {
        if (lifepoints <=0)
        {
            GetComponent<Animator>().SetTrigger("dead");
            puente.GetComponent<Animator>().SetTrigger("dead");
            StartCoroutine(GameObject.Find("Main").GetComponent<Main>().Winning());
        }
        
    }
    
    public void FallStalactite()
    {
        // The count grows as life falls, by the rule 23 - 2*lifepoints: 5 points gives 13
        // stalactites, and 12 or more gives none. Integer Random.Range excludes its max, so x runs
        // from -9 to 6 and y is 19 or 20.
        for (int n = 0; n < 23 - lifepoints * 2; n++)
        {
            Instantiate(stal, new Vector3(Random.Range(-9, 7), Random.Range(19, 21), 0), Quaternion.identity);
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject == weak_detector)
        {
            weak = true;
        }
        else if (col.name == "migue" && col.GetComponent<Player>().kicked)
        {
            GetComponent<Animator>().SetTrigger("hit");
            lifepoints--;
        }
    }

    public void CaerPlataforma()
    {
        player2.rigidbody2D.velocity = Vector2.zero;
        print("cosa: " + player2.rigidbody2D.velocity);
        player2.transform.position = new Vector3 (player2.transform.position.x, player2.transform.position.y+1,player2.transform.position.z);
        player2.rigidbody2D.AddForce(-Vector2.right*5000 + Vector2.up * 1000);
        print("cosa2: " + player2.rigidbody2D.velocity);
 
    }



    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject == weak_detector)
        {
            weak = false;
        }
    }
}
