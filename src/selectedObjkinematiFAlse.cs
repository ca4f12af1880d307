/*
 * When the Player collides with this object, switches whichObj's Rigidbody2D from kinematic to
 * dynamic so physics moves it.
 */
using UnityEngine;

public class selectedObjkinematiFAlse : MonoBehaviour {
	public GameObject whichObj;
	void Start () {
		
	}
	

	void Update () {
		
	}


	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Player") {
			whichObj.GetComponent<Rigidbody2D> ().isKinematic = false;
		}
	}
}
