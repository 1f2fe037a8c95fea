/*
 * Moves the object in fixed arrow-key steps. A held key starts a step only when no other step
 * runs, the position is in bounds and game_over.gameOver is false. Each Update then translates by
 * speed until count reaches distance, so one step is 2 × 25 = 50 units by default.
 */
using UnityEngine;

public class NewMoveChar : MonoBehaviour {

	private bool OnLeft;
	private bool OnRight;
	private bool OnUp;
	private bool OnDown;

	private float count;
	public float speed = 2;
	public float distance =25;

	private Transform myTransform;
	void Start () {
		myTransform = this.transform;
	}

	
	// Update is called once per frame
	void Update () {

		// Bounds are tested only when a step starts, so a step begun at z 35 can end well beyond
		// it.
		if (Input.GetKey("right") && OnLeft == false && OnDown == false && OnUp == false && myTransform.position.z <= 35 && game_over.gameOver == false)
			OnRight = true;

		if (OnRight) {
			count++;
			myTransform.Translate(0, 0, 0 + speed);
		}
		if (count >= distance) {
			OnRight = false;
			count = 0;
		}

		if (Input.GetKey ("left") && OnRight == false && OnDown == false && OnUp == false && myTransform.position.z >= 6 && game_over.gameOver == false) 
			OnLeft = true;

		if (OnLeft) {
			count++;
			myTransform.Translate (0, 0, 0 - speed);

		}
		if (count >= distance) {
			OnLeft = false;
			count = 0;
		}

		if (Input.GetKey("up") && OnRight == false && OnLeft == false && OnDown == false && myTransform.position.x >= -17  && game_over.gameOver == false)
			OnUp = true;

		if (OnUp) {
			count++;
			myTransform.Translate(0 - speed, 0, 0);
		}
		if (count >= distance) {
			OnUp = false;
			count = 0;
		}

		if (Input.GetKey("down") && OnRight == false && OnLeft == false && OnUp == false && myTransform.position.x <= 17 && game_over.gameOver == false)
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
