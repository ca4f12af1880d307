using UnityEngine;

/// <summary>
/// The enemy that holds its place; Ammo kills it and makes the player happy until playerScript
/// clears alrdyHappy.
/// </summary>
public class HoldPosEnemy : MonoBehaviour {
	public static HoldPosEnemy instance;
	public bool alrdyHappy;
	void Awake () {
		if (instance == null) {
			instance = this;
		}
	}

	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.tag == "Ammo") {
			playerScript.instance.GetComponent<SpriteRenderer> ().sprite = playerScript.instance.happy;
			instance.alrdyHappy = true;
			gameObject.SetActive (false);
		}
	}
}
