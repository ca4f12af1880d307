/*
 * Hides whichDisableColourP when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class ColurPlv23 : MonoBehaviour {
	public GameObject whichDisableColourP;
	void OnTriggerEnter2D(Collider2D coll){
		if (coll.tag == "Player") {
			whichDisableColourP.SetActive (false);
		}
	}
}
