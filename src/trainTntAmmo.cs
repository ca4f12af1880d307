/*
 * Each frame, pushes this body along x by ForceX scaled by frame time, and destroys it on any
 * collision with an object that has a Collider2D.
 */
using UnityEngine;

public class trainTntAmmo : MonoBehaviour {
	private Rigidbody2D myBody;
	public float ForceX;
	void Awake () {
		myBody = GetComponent<Rigidbody2D> ();
	}

	void Start () {
		
	}
	

	void Update () {
		myBody.AddForce (new Vector2 (ForceX, 0)*Time.deltaTime);
	}

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.GetComponent<Collider2D> () != null) {
			Destroy (gameObject);
		}
	}
}
