using UnityEngine;

/// <summary>
/// The door that the player's key opens.
/// </summary>
public class DoorOpenIfKey : MonoBehaviour {
	public static DoorOpenIfKey instance;
	void Awake () {
		if (instance == null) {
			instance = this;
		}
	}

	public void OpenDoor () {
		gameObject.SetActive (false);
	}
}
