/*
 * When hit by an object tagged Ammo, frees the stone's rotation, points its FixedJoint2D at its
 * own body and briefly bends game time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class stoneHitstratuelv25 : MonoBehaviour {
	private FixedJoint2D fixedJoint;
	private Rigidbody2D myBody;
	void Awake () {
		fixedJoint = GetComponent<FixedJoint2D> ();
		myBody = GetComponent<Rigidbody2D> ();
	}

	void Start () {
		
	}
	

	void Update () {
		
	}

	/// <summary>
	/// Unity runs this handler as a coroutine. WaitForSeconds counts scaled time, so 0.5 s at scale
	/// 0.3 lasts about 1.67 real seconds, and 0.2 s at 1.5 lasts about 0.13 s before normal speed
	/// returns. Time.timeScale affects the whole game.
	/// </summary>
	IEnumerator OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Ammo") {
			myBody.freezeRotation = false; 
			fixedJoint.connectedBody = myBody;
			Time.timeScale = 0.3f;
			yield return new WaitForSeconds (0.5f);
			Time.timeScale = 1.5f;
			yield return new WaitForSeconds (0.2f);
			Time.timeScale = 1f;
		}
	}
}
