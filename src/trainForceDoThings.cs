/*
 * At Start, hides hG, tntAmmo and cannonAmmo. Later this trigger reveals them by tag: TrainDo
 * shows hG and tntAmmo and stores 1 under the PlayerPrefs key istrue, Rockmass shows rock1 and
 * rock2, and gunTRain shows cannonAmmo.
 */
using UnityEngine;

public class trainForceDoThings : MonoBehaviour {
	public GameObject hG;
	public GameObject tntAmmo;
	public GameObject TNTshoot;
	public GameObject cannonAmmo;
	public bool Bvc;
	public GameObject rock1;
	public GameObject rock2;
	void Awake () {
		
	}

	void Start () {
		hG.SetActive (false);
		tntAmmo.SetActive (false);
		cannonAmmo.SetActive (false);
	}
	

	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D coll){
		if (coll.tag == "TrainDo") {
			hG.SetActive (true);
			tntAmmo.SetActive (true);
			PlayerPrefs.SetInt ("istrue", 1);
		}

		if (coll.tag == "Rockmass") {
			rock1.SetActive (true);
			rock2.SetActive (true);
		}

		if (coll.tag == "gunTRain") {
			cannonAmmo.SetActive (true);
		}
	}
}
