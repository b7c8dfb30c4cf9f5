/*
 * Moves the object by direction each second and puts it back at start whenever it enters a 2D
 * trigger.
 */
using UnityEngine;

public class Shoot : MonoBehaviour {
	public Vector3 start = new Vector3(4f, 0f, 0f);
	public Vector3 direction = new Vector3(-1f, 0f, 0f);
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnTriggerEnter2D(Collider2D other) { 
		transform.position = start;
	} 

	void Update () {
		
		transform.Translate (direction * Time.deltaTime);
		
	}

}
