using UnityEngine;

/// <summary>
/// Any arrow key pressed this frame loads the "end" scene.
/// </summary>
public class AvancarFinal : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown ("left") || Input.GetKeyDown ("right") || Input.GetKeyDown ("up") || Input.GetKeyDown ("down")) {
			Application.LoadLevel("end");
		}
	}
}
