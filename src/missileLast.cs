/*
 * Pushes a gravity-free missile along x with ForceX every physics step. When it hits anything not
 * tagged Player, it turns gravity on, plays MissileFade and destroys itself 0.7 s later.
 */
using UnityEngine;

public class missileLast : MonoBehaviour {
	private Rigidbody2D MyBody;
	private Animator anim;
	public float ForceX;
	void Awake () {
		MyBody = GetComponent<Rigidbody2D> ();
		anim = GetComponent<Animator> ();
		MyBody.gravityScale = 0;
	}

	void Start () {

	}

	void FixedUpdate(){
		MyBody.AddForce (new Vector2 (ForceX, 0));
	}

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.GetComponent<Collider2D> () != null && coll.gameObject.tag != "Player")
{
			MyBody.gravityScale = 3;
			anim.Play ("MissileFade");
			Destroy (gameObject, 0.7f);
		}
	}


}
