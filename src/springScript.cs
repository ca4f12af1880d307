/*
 * A spring pad. On Player contact it plays the spring sound and animation, calls
 * playerScript.instance.springForce with jumbHeight after 0.2 s, and goes idle 0.2 s later. On
 * Enemy contact it plays the same animation without sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class springScript : MonoBehaviour {
	[Header("Spring Power")]
	public float jumbHeight;
	public float enemyJumpHeight;
	private Animator anim;
	private AudioSource audi;
	void Awake () {

		anim = GetComponent<Animator> ();
		// The AudioSource is added at runtime, so the object needs none set up beforehand.
		audi = gameObject.AddComponent<AudioSource> ();

	}

	void Start () {
		
	}
	

	void Update () {
		
	}

	void OnCollisionEnter2D(Collision2D coll){
		if (coll.gameObject.tag == "Player") {
			StartCoroutine (springthings ());
		}

		if (coll.gameObject.tag == "Enemy") {
			StartCoroutine (enemySpring());
			// The enemy gets enemyJumpHeight upward on its own Rigidbody2D right away, while the
			// player's launch waits 0.2 s.
			coll.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, enemyJumpHeight));
		}
	}

	IEnumerator springthings() {
		audi.PlayOneShot (soundManger.instance.spring);
			anim.Play ("spring");
		yield return new WaitForSeconds (0.2f);
		playerScript.instance.springForce(jumbHeight);
		yield return new WaitForSeconds (0.2f);
			anim.Play ("springIdle");
	}

	IEnumerator enemySpring(){
		anim.Play ("spring");
		yield return new WaitForSeconds(0.2f);
		yield return new WaitForSeconds (0.2f);
		anim.Play ("springIdle");
	}
}
