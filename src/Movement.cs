/*
 * Moves the object by the Horizontal and Vertical input axes at speed units per second and sets
 * the animator's walking_left flag while moving left. Any step that ends outside ±4.5 on an axis
 * is undone.
 */
using UnityEngine;

public class Movement : MonoBehaviour {
	protected Animator animator;
	public float speed = 3;
		
	// Use this for initialization
	void Start () {
		this.animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		float x = Input.GetAxis("Horizontal") * speed * Time.deltaTime;
		float y = Input.GetAxis("Vertical") * speed * Time.deltaTime;

		this.transform.Translate(x, y, 0); 

		animator.SetBool("walking_left", x < 0);

		// Each check undoes only this frame's step on that axis: with x = 0.05 carrying it from
		// 4.47 to 4.52, it goes back to 4.47.
		if (this.transform.position.x > 4.5){
			this.transform.Translate(-x, 0, 0); 
		}
		if (this.transform.position.y > 4.5){
			this.transform.Translate(0, -y, 0); 
		}
		if (this.transform.position.x < -4.5){
			this.transform.Translate(-x, 0, 0); 
		}
		if (this.transform.position.y < -4.5){
			this.transform.Translate(0, -y, 0); 
		}
	}
}
