/*
 * Starts the train and runs the level timer. A Player collision makes the wheel body dynamic,
 * turns on both motors and sets the static tStart, which TrainSwitch later clears.
 */
using UnityEngine;
using UnityEngine.UI;

public class trainStart : MonoBehaviour {
	public WheelJoint2D w1;
	public WheelJoint2D w2;
	public Rigidbody2D w1Rb;

	public Text levelTimerText;
	public float levelTime = 66;
	public static bool tStart;

	void Start () {
		w1Rb.isKinematic = true;
		levelTimerText.enabled = false;
		tStart = false;

	}
	void Update () {
		// While tStart holds, levelTime drops by frame time and shows with no decimals, so 65.6
		// shows as 66. At 5 or below the text turns red, at 0 it hides, and at -2 the player is
		// marked dead.
		if (tStart) {
			levelTimerText.enabled = true;
			levelTime -= Time.deltaTime;
			levelTimerText.text = levelTime.ToString ("F0");
			if (levelTime <= 5) {
				levelTimerText.color = Color.red;
			}
			if (levelTime <= 0) {
				levelTimerText.enabled = false;
			}
			if (levelTime <= -2) {
				playerScript.instance.isDied = true;
			}

		}
	}

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Player") {
			w1Rb.isKinematic = false;
			w1.useMotor = true;
			w2.useMotor = true;
			tStart = true;
		}
	}
}
