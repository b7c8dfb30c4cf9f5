/*
 * Loads the "level3" scene as soon as any arrow key is pressed.
 */
using UnityEngine;

public class ClickToStart : MonoBehaviour {
	void Update () {
		if (Input.GetKeyDown ("left") || Input.GetKeyDown ("right") || Input.GetKeyDown ("up") || Input.GetKeyDown ("down")) {
			Application.LoadLevel("level3");
		}
	}
}
