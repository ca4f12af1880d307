/*
 * A projectile given a single push of ForceX along x at Start, which removes itself when it hits
 * anything not tagged Gr.
 */
using UnityEngine;

public class tntAmmoScript : MonoBehaviour {
	private Rigidbody2D myBody;
	public float ForceX;
	void Awake () {
		myBody = GetComponent<Rigidbody2D> ();
	}

	void Start () {
		myBody.AddForce (new Vector2 (ForceX, 0));
	}

	void Update  () {

	}

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.GetComponent<Collider2D> () != null && coll.gameObject.tag != "Gr")
{
			Destroy(gameObject);
		}

		// Destroy takes effect at the end of the frame, so a Rope hit still reaches this check and
		// the rope is deactivated.
		if (coll.gameObject.tag == "Rope") {
			Destroy(gameObject);
			coll.gameObject.SetActive (false);
		}

		if (coll.gameObject.tag == "Rockmass") {
			Destroy(gameObject);
		}


	}


}
