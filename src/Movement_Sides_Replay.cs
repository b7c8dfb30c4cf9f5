/*
 * Plays the seated character's move animation by itself at random times and loads "semiend" after
 * the eleventh move.
 */
using UnityEngine;

public class Movement_Sides_Replay : MonoBehaviour {
	protected Animator animator;
	public int count=0;
	public char to_press;
	private float wait = 3f;
	

	
	// Use this for initialization
	void Start () {
		this.animator = GetComponent<Animator>();
		animator.SetBool("sitting", true);
	}
	
	// Update is called once per frame
	void Update () {
		
		this.animator.SetInteger("move", 0);
		
		
		if (wait > 0)
		{
			wait -= Time.deltaTime;
		}
		else
		{
			// The first move comes after 3 seconds, the rest every 1 to 3. Resetting move to 0
			// each frame holds 1 or 2 for one frame.
			this.animator.SetInteger("move", Random.Range(1, 3));
			wait = 1f + Random.value * 2;
			count++;
			
		}
		if (count > 10)
			Application.LoadLevel ("semiend");
	}
}
