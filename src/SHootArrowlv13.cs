/*
 * Fires arrows on a fixed cycle: each run waits waitSeconds, plays mShoot, waits half a second,
 * returns to mIdle and spawns arrowToShoot at shootPos.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SHootArrowlv13 : MonoBehaviour {
	public GameObject arrowToShoot;
	public Transform shootPos;
	public float waitSeconds;
	private Animator anim;
	void Awake () {
		anim = GetComponent<Animator> ();
	}

	void Start () {
		StartCoroutine (shooting ());
	}
	

	void Update () {
		
	}

	IEnumerator shooting(){
		yield return new WaitForSeconds (waitSeconds);
		anim.Play("mShoot");
		yield return new WaitForSeconds (0.5f);
			anim.Play ("mIdle");
		Instantiate (arrowToShoot, shootPos.position,Quaternion.identity);
		// Starting a fresh coroutine at the end keeps the cycle going for as long as this object
		// runs coroutines.
		StartCoroutine (shooting ());
	}
}
