/*
 * Runs a reaction game: a random arrow direction is picked and the arrow slides in from the left.
 * After a 2-second wait alpha fades; the child discs flicker and bg shakes harder as it drops. A
 * matching key press, counted only once alpha is below 0.5, resets everything. Six hits load
 * "intermission".
 */
using UnityEngine;

public class Movement_Sides : MonoBehaviour {
	protected Animator animator;
	public int count=0;
	public GameObject bg;
	public GameObject arrow;
	public int to_press;
	private string key;
	protected float alpha = 1f;
	private float wait = 2f;
	private bool phasing = true;



	void new_letter(){
		// The integer overload excludes the max, so the result is 0 to 3, one per direction.
		to_press = Random.Range(0,4);
		switch (to_press)
		{
		case 0: key = "up"; 
			arrow.transform.localEulerAngles = (new Vector3(0f,0f,0f));
			break;
		case 1: key = "down"; 
			arrow.transform.localEulerAngles = (new Vector3(0f,0f,180f));
			break; 
		case 2: key = "left"; 
			arrow.transform.localEulerAngles = (new Vector3(0f,0f,90f));
			break; 
		case 3: key = "right"; 
			arrow.transform.localEulerAngles = (new Vector3(0f,0f,270f));
			break; 
		}
		Debug.Log (key);
	}		
	
	// Use this for initialization
	void Start () {
		this.animator = GetComponent<Animator>();
		animator.SetBool("sitting", true);
		new_letter();
	}
	
	// Update is called once per frame
	void Update () {
		
		this.animator.SetInteger("move", 0);
		
		// Alpha falls 0.3 per second after the 2-second wait, so from 1 it takes about 1.7 more
		// seconds to drop below 0.5.
		if (Input.GetKeyDown(key) && alpha <0.5){
			count++;
			this.animator.SetInteger("move", Random.Range(1, 3));
			alpha = 1f;
			wait = 2f;
			arrow.transform.position = new Vector3(-5.5f, -2.5f, 0f);
			new_letter ();
		}

		// The arrow slides right one unit per second from −5.5 and stops once x reaches −1, about
		// 4.5 seconds.
		if (arrow.transform.position[0] < -1.0f){
				arrow.transform.position = new Vector3(arrow.transform.position[0] + Time.deltaTime , -2.5f, 0f);
		}

			if (wait > 0)
			{
				wait -= Time.deltaTime;
			}
			else
            {
				alpha -= 0.3f * Time.deltaTime;
			}

		// When false it always flips back to true next frame. When true it flips only if
		// Random.value − 0.3 exceeds alpha: never while alpha ≥ 0.7, and about half the frames at
		// alpha 0.2.
		if (!phasing || (Random.value - 0.3 > alpha))
		        phasing = !phasing;


		if (alpha < 0.9){
            // Flooring at 0.2 caps the shake at 5 units per second. Each step heads toward x = 0.
            float eff_alpha = alpha > 0.2f ? alpha : 0.2f;
            if (bg.transform.position[0] > 0f)
                bg.transform.Translate(- Random.value / eff_alpha
					        * Time.deltaTime, 0f, 0f);
                else
                   bg.transform.Translate(Random.value / eff_alpha
                                      * Time.deltaTime, 0f, 0f);
		}
		foreach(Transform disc in transform)
			disc.gameObject.renderer.material.color = new Color(255f, 255f, 255f, !phasing?alpha:1);
		// The arrow stays invisible until alpha drops to 0.5, when presses start to count, and is
		// opaque at alpha 0.
		arrow.renderer.material.color = new Color(255f, 255f, 255f, 1f - alpha * 2);

		if (count >= 6)
			Application.LoadLevel ("intermission");
		
	
		
	}
}
