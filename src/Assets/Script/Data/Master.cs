using UnityEngine;

public class Master : MonoBehaviour {

	public AudioListener listener;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// R restarts the current scene. M toggles the assigned AudioListener.
		if (Input.GetKeyDown (KeyCode.R))
		{
			Application.LoadLevel (Application.loadedLevel);
		}

		if (Input.GetKeyDown (KeyCode.M))
		{
			listener.enabled = !listener.enabled;
		}
	}
}
