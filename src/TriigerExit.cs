/*
 * Keeps tnt.istriggerExit matched to whether the Player is inside this trigger. Entering sets it
 * false and leaving sets it true. Awake reads the tnt component from tntAdu.
 */
using UnityEngine;

public class TriigerExit : MonoBehaviour {
	public GameObject tntAdu;
	private tnt tntScript;
	void Awake () {
		tntScript = tntAdu.GetComponent<tnt> ();
	}

	void Start () {

	}

	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D coll){
		if (coll.tag == "Player") {
			tntScript.istriggerExit = false;
		}
	}

	void OnTriggerExit2D (Collider2D coll)
	{
		if (coll.tag == "Player") {
			tntScript.istriggerExit = true;
		}

	}

}
