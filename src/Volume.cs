using UnityEngine;

public class Volume : MonoBehaviour {

    public GameObject slider, baloons;
    public Transform ar_left, ar_right;
    int play_tracker=0, mod = 0;
    bool max_tracker = false;
    public float volume;
    float timer = 0f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // mod is the held direction: set on press and cleared when any arrow is released, even one
        // other than the key held.
        if (Input.GetKeyDown("right") || Input.GetKeyDown("up"))
            {
            mod = 1;
            }
        else if (Input.GetKeyDown("left") || Input.GetKeyDown("down"))
        {
            mod = -1;
        } else if (Input.GetKeyUp("left") || Input.GetKeyUp("down") || Input.GetKeyUp("up") || Input.GetKeyUp("right"))
        {
            mod = 0;
        }
            

        float zerocheck = Mathf.Abs(volume - 50f);

        // Away from 50 the step is 200/distance, so moves near the middle are large; at exactly 50
        // it jumps by 50, plus or minus 40 while a key is held.
        volume += zerocheck == 0f ? 50 + mod*40 : mod * 200 / zerocheck;
        // Inside 30–70 the value snaps to 50 + 20 × mod: 70 up, 30 down, 50 idle. From 100 holding
        // down, each frame steps −200/50 = −4 until it enters the band and snaps to 30.
        if (volume < 0f)
            volume = 0f;
        else if (30f< volume && volume<70f)
                volume = 50 + mod*20;
        else if (volume > 100f)
                 volume = 100f;
        // Maps volume 0–100 onto slider x from −2 to 2, less 0.02.
        slider.transform.position = new Vector3((volume - 50f)/50f*2 -0.02f , -3.5f, 0f);

        // Below 50 the value is halved just for the tracker and the scaling below, then doubled
        // back at 491; e.g. 30 draws as 15.
        if (volume < 50f)
        volume /= 2f;

     // max_tracker holds which side of 50 the last frame was on, and play_tracker counts each
     // change of side.
     if (volume > 50f &&  ! max_tracker){
         play_tracker++;
         max_tracker = true;
         }
     else if (volume <= 50f && max_tracker) {
         play_tracker ++; 
         max_tracker = false;
         }

     foreach (Transform disc in baloons.transform){
        float sign = disc.transform.localScale[0];
        sign = sign<0f?-1:1;
         // Each balloon keeps the sign of its x-scale; the 0.01 leaves x non-zero when volume is
         // 0.
         disc.transform.localScale =  new Vector3(sign * (volume + 0.01f)/40 , volume/40, 0f);
     }
        // x is zeroed on the side the value isn't on, so only one arrow shows; each grows 1/40 per
        // unit from 50.
        ar_left.localScale = new Vector3 (volume < 50f ? 0f: (volume -50f)/40, (volume-50f)/40, 0f);
        ar_right.localScale = new Vector3 (volume > 50f ? 0 : (50f-volume)/40, (50f-volume)/40, 0f);
        
        if (volume < 50f)
        volume *= 2f;

        timer += Time.deltaTime;

	 	// Both must hold: at least two crossings of 50 and 12 seconds since the scene began.
	 	if (play_tracker >=2 && timer >= 12f)
		    Application.LoadLevel("level1");
	}
    
	 
}
