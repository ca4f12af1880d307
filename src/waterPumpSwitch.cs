/*
 * On a Player collision, plays wayerPumpOn and, one second later, sets the static
 * waterLevelhighScript.waterUp flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class waterPumpSwitch : MonoBehaviour {
	private Animator anim;
	public GameObject proWaterWave;
	private waterLevelhighScript waterlevelhighscript;
	void Start () {
		anim = GetComponent<Animator> ();
		waterlevelhighscript = proWaterWave.GetComponent<waterLevelhighScript> ();
	}
	

	void Update () {
		
	}

	/// <summary>
	/// Unity runs an IEnumerator collision handler as a coroutine, which lets it wait before
	/// raising the flag.
	/// </summary>
	IEnumerator OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Player") {
			anim.Play ("wayerPumpOn");
			yield return new WaitForSeconds (1f);
			waterLevelhighScript.waterUp = true;
		}
	}
}
