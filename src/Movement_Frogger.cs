/*
 * Moves a player one cell per arrow press on the room grid, keeping x and y in step with its
 * transform. Cells of 2 block, cell 0 loads "level2", and cells above 2 push it in, light the
 * zapper child named after that value and bounce it back over ten frames. Every frame, each zapper
 * fades.
 */
using UnityEngine;

public class Movement_Frogger : MonoBehaviour {
	public Transform zappers;

	/// <summary>
	/// Direction of the last move onto a zapper cell, which the bounce reverses.
	/// </summary>
	private int lastx = 1;
	private int lasty = 7;

	/// <summary>
	/// Grid position, read as room[y, x]; the start cell (row 7, column 1) holds 1. Pressing up
	/// adds 1 to the row index.
	/// </summary>
	private int x = 1;
	private int y = 7;

	private bool bounce = false;
	private int bounce_frames = 0;

	//(0,0) exit to next level
	//7 zappers means to fetch the zapper gameObject with the located name
	public int[,] room = new int[,]{{2,2,2,2,2,2,2,2,2,2,2,2},
								{2,7,2,7,1,1,1,1,1,6,2,2},
								{2,7,7,7,1,8,8,8,1,6,6,2},
								{2,1,1,1,1,8,2,8,1,1,1,2},
								{2,3,3,3,1,8,8,5,1,1,1,2},
								{2,3,2,3,1,5,5,5,5,1,1,2},
								{2,3,3,3,1,5,2,5,5,1,1,2},
								{2,1,1,1,1,5,5,5,0,1,1,2},
								{2,2,2,2,2,2,2,2,2,2,2,2}};

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		int x_walk = 0;
		int y_walk = 0;

        GameObject zapper;
        float calpha;

        if (bounce)
        {
            Debug.Log(lasty);
            // The zapper move translated one full unit, so ten frames of 0.1 back undo it; until
            // then input is ignored. On the tenth frame the rest of Update runs.
            transform.Translate(-0.1f * lastx, -0.1f * lasty, 0);
            bounce_frames++;
            if (bounce_frames >= 10)
            {
                bounce = false;
            }
            else
            {
                return;
            }
        }
	
		foreach(Transform zap in zappers)
		{
			// Alpha drops by 10 per frame, so a lit zapper, set to 255, goes invisible 26 frames later.
			calpha = zap.gameObject.renderer.material.color.a;
			if (calpha > 0)
				zap.gameObject.renderer.material.color = new Color(255f,255f,255f, calpha - 10f);
		}
 
 
		if (Input.GetKeyDown ("left")) {
			x_walk = -1;
		}
		else if (Input.GetKeyDown ("right"))
				x_walk = 1;
		else if (Input.GetKeyDown ("up"))
				y_walk = 1;
		else if (Input.GetKeyDown ("down"))
				y_walk = -1;
		else {
			return;
		}
		// The ring of 2s around the grid means the player never reaches an edge row or column, so
		// y ± 1 and x ± 1 stay inside the 9 × 12 array.
		if (room[y + y_walk, x + x_walk] == 2)
			return;
        else if (room[y + y_walk, x + x_walk] > 2)
        {
            transform.Translate(x_walk, y_walk, 0);
            bounce = true;
            lastx = x_walk;
            lasty = y_walk;
            // The child is found by the cell's value as text, e.g. cell 5 finds "5". x and y are
            // left unchanged, so the bounce returns the player to its cell.
            zapper = zappers.Find("" + room[y + y_walk, x + x_walk]).gameObject;
            zapper.SetActive(true);
            bounce_frames = 0;
            zapper.renderer.material.color = new Color(255f, 255f, 255f, 255f);
            return;
        }
		x += x_walk;
		y += y_walk;
		transform.Translate (x_walk, y_walk, 0);
		if (room[y,x] == 0)
		Application.LoadLevel("level2");
	}
}
