using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class stoneHitstratuelv25 : MonoBehaviour {
	private FixedJoint2D fixedd;
	private Rigidbody2D bbody;
	void Awake () {
		fixedd = GetComponent<FixedJoint2D> ();
		bbody = GetComponent<Rigidbody2D> ();
	}

	void Start () {
		
	}
	

	void Update () {
		
	}

	IEnumerator OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Ammo") {
			bbody.freezeRotation = false; 
			fixedd.connectedBody = bbody;
			// WaitForSeconds uses scaled time: 0.5 s at 0.3 lasts about 1.7 s real, 0.2 s at 1.5
			// about 0.13 s.
			Time.timeScale = 0.3f;
			yield return new WaitForSeconds (0.5f);
			Time.timeScale = 1.5f;
			yield return new WaitForSeconds (0.2f);
			Time.timeScale = 1f;
		}
	}
}
