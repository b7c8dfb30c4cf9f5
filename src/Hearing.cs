using UnityEngine;

public class Hearing : MonoBehaviour {

	private float timer;

	private int cont = 1;
	private int cont2;
	
	// Use this for initialization
	void Start () {
		// Shake for 15 seconds, then move on to the replay scene.
		timer = 15f;
	}
	// Update is called once per frame
	void Update () {
		if(timer > 0)
		{
			// Every 10 frames the object jumps 0.1 right or left, alternating, so the shake rate
			// follows frame rate, not time.
			if(cont2 == 10)
			{
				transform.Translate(Vector3.right * cont * 0.1f);
				cont *= -1;
				cont2 = 0;
			}
			cont2++;
			timer -= Time.deltaTime;
		}
		else
		{
			// Runs every frame once the timer is out, so the load is requested repeatedly until
			// the scene changes.
			Application.LoadLevel("level1_replay");
		}
	}
}
