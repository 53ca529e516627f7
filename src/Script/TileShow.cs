using UnityEngine;

public class TileShow : MonoBehaviour 
{
    float time;
    public float duration;

    // Use this for initialization
    void Start()
    {
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<UnityEngine.UI.Text>().color = 
            Color.Lerp(Color.white, new Color(1,1,1,0), time/duration);

        // Advances per frame, not per second. With duration 1, the text fades over 100 frames and
        // then stays transparent.
        time += 0.01f;
    }
}
