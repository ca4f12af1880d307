/*
 * Stops the train when the Player collides with it. trainStop clears trainStart.tStart, which
 * halts the countdown, plays the stop animation and cuts both wheel motors. About 0.4 s later it
 * hides the timer and makes the wheel kinematic. One second after that it plays trainCam, and two
 * seconds later it finishes the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TrainSwitch : MonoBehaviour {
	private Animator anim;
	public Rigidbody2D wheel;
	public GameObject mainW1,mainW2;
	private WheelJoint2D w1,w2;
	public Animator cameraa;
	public Text lvTimerText;
	void Awake () {
		anim = GetComponent<Animator> ();
		// Awake reads the WheelJoint2D from mainW1 and mainW2, so both objects need one.
		w1 = mainW1.GetComponent<WheelJoint2D> ();
		w2 = mainW2.GetComponent<WheelJoint2D> ();

	}

	void Start () {
		
	}

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Player") {
			StartCoroutine (trainStop ());
		}
	}
	IEnumerator trainStop(){
		trainStart.tStart = false;
		anim.Play ("stop");
		w1.useMotor = false;
		w2.useMotor = false;
		yield return new WaitForSeconds (0.4f);
		lvTimerText.enabled = false;
		wheel.isKinematic = true;
		yield return new WaitForSeconds (1f);
		cameraa.Play ("trainCam");
		yield return new WaitForSeconds (2f);
		gamePlayController.instance.levelFinish();
	}
}
