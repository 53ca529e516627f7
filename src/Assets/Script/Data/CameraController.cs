/*
 * Keeps both players, and the enemy when assigned, in view each frame. The largest distance among
 * them becomes the target orthographic size, and a weighted midpoint becomes the target position;
 * both are approached gradually.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public Transform player1;
    public Transform player2;
    public Transform enemy;
    float CameraSize;
    float Distance;
    Vector3 middlePoint;
    public float minSize = 15f;
    public float maxSize = 25f;
    public float zoomSpeed = 0.1F;
    public float moveSpeed = 0.1F;
    public float offsetY;

    // Use this for initialization
    void Start()
    {
        middlePoint = new Vector3();
    }
    
    // Update is called once per frame
    void Update()
    {
        Distance = Vector2.Distance(player1.position, player2.position);

        if (enemy)
        {
            float distance_player1_enemy = Vector2.Distance(player1.position,enemy.position);
            float distance_player2_enemy = Vector2.Distance(player2.position,enemy.position);

            Distance = Mathf.Max(Distance,Mathf.Max(distance_player1_enemy,distance_player2_enemy));
        }

        // With the defaults, players 30 apart clamp to 25, and 8 apart give 15.
        Distance = Mathf.Clamp(Distance, minSize, maxSize);
        middlePoint = 0.5f * (player1.position + player2.position);
        // With an enemy, the enemy weighs half and each player a quarter.
        if (enemy)
            middlePoint = 0.5f * (middlePoint + enemy.position);
        middlePoint.z = middlePoint.z - 15f;
        middlePoint.y = middlePoint.y + offsetY;

        // SmoothStep eases t = speed*deltaTime before blending, so the step is far smaller than t:
        // 0.1 at 60 fps gives t of about 0.0017 and a blend of about 0.000008 per frame. Camera z
        // stays at -10.
        Camera.main.orthographicSize = Mathf.SmoothStep(Camera.main.orthographicSize, Distance, zoomSpeed * Time.deltaTime);
        Camera.main.transform.position = new Vector3(
            Mathf.SmoothStep(Camera.main.transform.position.x, middlePoint.x, moveSpeed*Time.deltaTime),
            Mathf.SmoothStep(Camera.main.transform.position.y, middlePoint.y, moveSpeed*Time.deltaTime),
            -10);
    }
}
