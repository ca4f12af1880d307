/*
 * A TNT trap. A Player or Enemy entering while timeTiInst is set starts TNTshoot, which plays
 * tntADU and spawns whichInst after waitTime. If the Player stays for 0.3 s, the shot is stopped
 * and the trap is disarmed. When the Player leaves, the trap is re-armed and tntADUBck plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tnt : MonoBehaviour
{
	private Animator anim;
	public GameObject whichInst;
	public GameObject tntBodyInstantiatePlace;
	private bool timeTiInst;
	public bool istriggerExit;
	private AudioSource audi;

	[Header("Wait")]
	public float waitTime = 0.3f;

	void Awake ()
	{
		// GetComponentInParent looks at this object first and then at its parents.
		anim = GetComponentInParent<Animator> ();
		audi = gameObject.GetComponent<AudioSource> ();
	}

	void Start ()
	{
		timeTiInst = true;
	}

	void Update ()
	{

	}

	void OnTriggerEnter2D (Collider2D coll)
	{
		if ((coll.tag == "Player" || coll.tag == "Enemy") && timeTiInst == true) {
			// It is started by name so OnTriggerStay2D can stop it with StopCoroutine using the
			// same string.
			StartCoroutine ("TNTshoot");
		}
	}

	IEnumerator OnTriggerStay2D (Collider2D coll)
	{
		if (coll.tag == "Player" && timeTiInst == true) {
			yield return new WaitForSeconds (0.3f);
			StopCoroutine ("TNTshoot");
			timeTiInst = false;
		}
	}

	void OnTriggerExit2D (Collider2D coll)
	{
		if (coll.tag == "Player") {
			timeTiInst = true;
			anim.Play ("tntADUBck");
		}
	}

	IEnumerator TNTshoot ()
	{
		anim.Play ("tntADU");

		yield return new WaitForSeconds (waitTime);
		Instantiate (whichInst, tntBodyInstantiatePlace.transform.position, Quaternion.identity);

	}


}
