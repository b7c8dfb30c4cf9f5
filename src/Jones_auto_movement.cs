/*
 * Moves the object along a fixed path by itself, one small step every 0.08 seconds, and loads
 * "level2_replay" once the path is done.
 */
using UnityEngine;

public class Jones_auto_movement : MonoBehaviour {

	private float timer;

	private int cont;

	private Vector3[] passos =  {new Vector3(1,0,0), new Vector3(1,0,0), new Vector3 (1,0,0),
		new Vector3(0,-1,0), new Vector3(0,-1,0), new Vector3 (0,-1,0), new Vector3(0,-1,0), new Vector3(0,-1,0), new Vector3 (0,-1,0),
		new Vector3(1,0,0), new Vector3(1,0,0), new Vector3 (1,0,0), new Vector3(1,0,0),
		new Vector3(0,1,0), new Vector3(0,1,0),
		new Vector3(1,0,0), new Vector3(1,0,0),
		new Vector3(0,1,0), new Vector3(0,1,0), new Vector3 (0,1,0), new Vector3(0,1,0),
		new Vector3(-1,0,0), new Vector3(-1,0,0)};
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if(timer > 0)
	{
		timer -= Time.deltaTime;
	}
	else
		{
		// Each passos entry is used for five ticks (cont/5), 0.2 units each, so every entry moves
		// one whole unit; 115 = 23 entries × 5 keeps the index in range.
		if (cont<115)
		{
		transform.Translate(0.2f * passos[cont/5]);
		timer = 0.08f;
		cont++;
		}
	else {
			Application.LoadLevel("level2_replay");
	}
			
	}
	}
}
