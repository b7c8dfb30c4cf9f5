using UnityEngine;

public class Restart : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown ("left") || Input.GetKeyDown ("right") || Input.GetKeyDown ("up") || Input.GetKeyDown ("down")) {
			// Any arrow key restarts from the "main" scene.
			Application.LoadLevel("main");
		}
	}
}
