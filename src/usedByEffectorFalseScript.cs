/*
 * While the Player touches this object, its BoxCollider2D stops being used by an effector; when
 * the Player leaves, that is switched back on.
 */
using UnityEngine;

public class usedByEffectorFalseScript : MonoBehaviour {

	private BoxCollider2D box;
	void Awake () {
		box = GetComponent<BoxCollider2D> ();
	}

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Player") {
			box.usedByEffector = false;
		}
	}

	void OnCollisionExit2D(Collision2D coll){
		if (coll.gameObject.tag == "Player") {
				box.usedByEffector = true;
		}
	}

}
