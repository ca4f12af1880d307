/*
 * Once the static woodSwitch is true, moves this object toward (119, -2.68) at one unit per
 * second, stopping exactly there.
 */
using UnityEngine;

public class woodLEvelUp : MonoBehaviour {

	public static bool woodSwitch;
	void Start () {
		woodSwitch = false;
	}
	
	void Update () {
		if (woodSwitch) {
			WaterLvlUp ();
		}
	}

	public void WaterLvlUp(){
		transform.position = Vector2.MoveTowards (transform.position, new Vector2 (119, -2.68f), 1 * Time.deltaTime);
	}
}
