using UnityEngine;

/// <summary>
/// The enemy that patrols, moved by movePlatformDirect on the same object; Ammo kills it as it
/// kills HoldPosEnemy.
/// </summary>
public class MovingEnemy : MonoBehaviour {
	public static bool moveEnemyBool;

	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.tag == "Ammo") {
			playerScript.instance.GetComponent<SpriteRenderer> ().sprite = playerScript.instance.happy;
			moveEnemyBool = true;
			gameObject.SetActive (false);
		}
	}
}
