/*
 * Moves the object in fixed steps on the x–z plane from arrow-key input. A held key starts a step
 * only when no other step is running, the position is inside the bounds, and neither
 * game_over.gameOver nor stage_clear.win is set. Each Update of a running step then translates by
 * speed until count reaches distance, so one step covers 0.2 × 30 = 6 units by default.
 */
using UnityEngine;

public class MoveCharMedium : MonoBehaviour {

	private bool OnLeft;
	private bool OnRight;
	private bool OnUp;
	private bool OnDown;

	private float count;
	public float speed = 0.2f;
	public float distance =30;

	private Transform myTransform;
	void Start () {
		myTransform = this.transform;
	}

	
	// Update is called once per frame
	void Update () {

		// Bounds are tested only when a step starts, so a step begun at z 50 can end past it.
		if (Input.GetKey("right") && OnLeft == false && OnDown == false && OnUp == false && myTransform.position.z <= 50 && game_over.gameOver == false && stage_clear.win == false)
			OnRight = true;

		if (OnRight) {
			count++;
			// Translate moves along the object's local axes, while the bounds test world position.
			myTransform.Translate(0, 0, 0 + speed);
		}
		// All four directions share count; the start conditions keep more than one flag from being
		// set.
		if (count >= distance) {
			OnRight = false;
			count = 0;
		}

		if (Input.GetKey ("left") && OnRight == false && OnDown == false && OnUp == false && myTransform.position.z >= 7 && game_over.gameOver == false && stage_clear.win == false) 
			OnLeft = true;

		if (OnLeft) {
			count++;
			myTransform.Translate (0, 0, 0 - speed);

		}
		if (count >= distance) {
			OnLeft = false;
			count = 0;
		}

		if (Input.GetKey("up") && OnRight == false && OnLeft == false && OnDown == false && myTransform.position.x >= -17  && game_over.gameOver == false && stage_clear.win == false)
			OnUp = true;

		if (OnUp) {
			count++;
			myTransform.Translate(0 - speed, 0, 0);
		}
		if (count >= distance) {
			OnUp = false;
			count = 0;
		}

		if (Input.GetKey("down") && OnRight == false && OnLeft == false && OnUp == false && myTransform.position.x <= 17 && game_over.gameOver == false && stage_clear.win == false)
			OnDown = true;

		if (OnDown) {
			count++;
			myTransform.Translate(0 + speed, 0, 0);
		}
		if (count >= distance) {
			OnDown = false;
			count = 0;
		}


	}
}
