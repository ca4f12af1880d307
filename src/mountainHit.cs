/*
 * Deactivates HG when an object tagged Rock collides with this one.
 */
using UnityEngine;

public class mountainHit : MonoBehaviour {
	public GameObject HG;
	void Start () {
		
	}
	

	void Update () {
		
	}

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Rock") {
			HG.SetActive (false);
		}
	}
}
