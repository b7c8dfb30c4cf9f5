using UnityEngine;

public class Roubei : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Falls at 0.5 units per second until y reaches -2.2.
		transform.Translate(Vector3.down * 0.5f * Time.deltaTime);
		
		if (transform.position[1] <= -2.2)
						Application.LoadLevel("level3_replay");
		
	}
}
