/*
 * When a Player-tagged collider enters this trigger, plays CpSaved, logs a message and tells
 * gamePlayController the level is finished.
 */
using UnityEngine;

public class TestLevelChange : MonoBehaviour {

	private Animator anim;

	void Start () {
		anim = GetComponent<Animator> ();
	}

	void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.tag == "Player") {
			anim.Play ("CpSaved");
			Debug.Log ("inform");
			gamePlayController.instance.levelFinish ();
		}
	}
}
